/*
 * Holds the date and time stamp defaults for log files and keeps them as three child elements.
 * LoadState keeps each current value when its element is missing, so a new instance falls back to
 * the initializers.
 */
using System.Xml;
using ZENVAREL.Controls;
using ZENVAREL.Persistence;
using ZENVAREL.ServicesModel.Persistence;

namespace ZENVAREL.Storage
{
    /// <summary>
    /// Time stamp settings shared by the log-to-file visualizers of a project.
    /// </summary>
    public class LogFileData : IXmlDataSerializer
    {
        public bool IncludeDateDefault { get; set; }

        /// <summary>
        /// The defaults are time stamps on and date off, at seconds resolution.
        /// </summary>
        public bool IncludeTimeDefault { get; set; } = true;

        public TimeResolution TimeResolution { get; set; } = TimeResolution.Seconds;

        #region IXmlDataSerializer

        public void LoadState(XmlNode xnParent)
        {
            IncludeDateDefault = xnParent.ValueOrDefault("IncludeDateDefault", IncludeDateDefault);
            IncludeTimeDefault = xnParent.ValueOrDefault("IncludeTimeDefault", IncludeTimeDefault);
            TimeResolution = xnParent.ValueOrDefault("TimeResolution", TimeResolution);
        }

        public void SaveState(XmlWriter xwOut, bool bTemplate)
        {
            xwOut.WriteElementString("IncludeDateDefault", XmlConvert.ToString(IncludeDateDefault));
            xwOut.WriteElementString("IncludeTimeDefault", XmlConvert.ToString(IncludeTimeDefault));
            // Written by name, which ValueOrDefault reads back with Enum.Parse.
            xwOut.WriteElementString("TimeResolution", TimeResolution.ToString());
        }

        #endregion
    }
}
