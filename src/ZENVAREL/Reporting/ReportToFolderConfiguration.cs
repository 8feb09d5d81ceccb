/*
 * Holds where reports are written and how often, and keeps these settings as XML. Load fills the
 * properties from child elements and keeps the current value of any element that is missing. Save
 * and ToXElement write the same elements, and From reads them back in place. ReportToGenerate
 * compares the time since the last ResetSchedule, or since construction, against Schedule, so the
 * schedule restarts only when ResetSchedule is called.
 */
using System;
using System.Xml;
using System.Xml.Linq;

using ZENVAREL.ServicesModel.Persistence;
using ZENVAREL.Storage;

namespace ZENVAREL.Reporting
{
    /// <summary>
    /// Where reports are written and how often.
    /// </summary>
    public class ReportToFolderConfiguration
    {
        /// <summary>
        /// Set at construction, so the first report is due one full Schedule later rather than
        /// immediately.
        /// </summary>
        private DateTime m_dtLastReport = DateTime.UtcNow;

        public ParameterizedPath Destination { get; set; } =
            new ParameterizedPath(ParameterizedPath.SpecialFolder.Desktop, "Report [date] [time]", String.Empty);
        public bool Enable { get; set; } = true;
        public int NextReportNumber { get; set; } = 1;
        public TimeSpan Schedule { get; set; } = TimeSpan.FromHours(1);

        public ReportToFolderConfiguration()
        {
        }

        public ReportToFolderConfiguration(XmlNode xnConfiguration)
        {
            Load(xnConfiguration);
        }

        private void Load(XmlNode xnConfiguration)
        {
            Enable = xnConfiguration.ValueOrDefault("enable", Enable);

            XmlNode xnSchedule = xnConfiguration.SelectSingleNode("schedule/text()");
            if (xnSchedule != null)
            {
                // The text must be an XML duration such as PT1H for one hour, the form Save
                // writes; any other text throws FormatException.
                Schedule = XmlConvert.ToTimeSpan(xnSchedule.Value);
            }

            XmlNode xnDestination = xnConfiguration.SelectSingleNode("destination");
            if (xnDestination != null)
            {
                Destination = new ParameterizedPath(xnDestination);
            }
        }

        /// <summary>
        /// True when enabled and the schedule has passed since the last report.
        /// </summary>
        public bool ReportToGenerate()
        {
            // Example: with a Schedule of one hour, this returns true from 60 minutes after the
            // last reset. Using UTC keeps daylight-saving shifts out of the difference.
            return Enable && DateTime.UtcNow - m_dtLastReport >= Schedule;
        }

        public void ResetSchedule()
        {
            m_dtLastReport = DateTime.UtcNow;
        }

        /// <summary>
        /// Writes the configuration as child elements of the current element.
        /// </summary>
        public void Save(XmlWriter xwOut)
        {
            xwOut.WriteElementString("enable", XmlConvert.ToString(Enable));
            xwOut.WriteElementString("schedule", XmlConvert.ToString(Schedule));
            xwOut.WriteStartElement("destination");
            Destination.Save(xwOut);
            xwOut.WriteEndElement();
        }

        public XElement ToXElement()
        {
            XElement xConfiguration = new XElement("report-to-folder");
            using (XmlWriter xwOut = xConfiguration.CreateWriter())
            {
                Save(xwOut);
            }

            return xConfiguration;
        }

        /// <summary>
        /// Loads, in place, the form ToXElement writes.
        /// </summary>
        public void From(XElement xConfiguration)
        {
            XmlDocument xDoc = new XmlDocument();
            // Load takes an XmlNode, so the element is copied into an XmlDocument. Its root is
            // report-to-folder, so the child names resolve against it.
            xDoc.Load(xConfiguration.CreateReader());
            Load(xDoc.DocumentElement);
        }
    }
}
