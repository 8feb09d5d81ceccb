/*
 * Holds the serial monitor defaults and the sent-message history, and writes them to or reads them
 * from XML. SaveState writes the history as Message elements under one MessageHistory element,
 * followed by one element per setting. LoadState reads those same element names back. Each setting
 * is read through ValueOrDefault with its current value passed as the default, so the property
 * initializers are the starting values that loading works from. The element names in both methods
 * must stay the same for saved state to round-trip.
 */
using System.ComponentModel;
using System.Xml;
using ZENVAREL.Controls;
using ZENVAREL.Persistence;
using ZENVAREL.ServicesModel.Persistence;

namespace ZENVAREL.Storage
{
    /// <summary>
    /// Settings and the message history shared by the serial and message monitors of a project.
    /// </summary>
    public class SerialMonitorData : IXmlDataSerializer
    {
        /// <summary>
        /// A BindingList raises list-change notifications, so controls bound to the history see
        /// messages added by LoadState or elsewhere.
        /// </summary>
        public BindingList<string> MessageHistory { get; } = new BindingList<string>();

        public bool AutoCompleteDefault { get; set; } = true;

        public bool WordWrapDefault { get; set; }

        public bool IncludeTimeDefault { get; set; }

        public bool IncludeDateDefault { get; set; }

        public TimeResolution TimeResolutionDefault { get; set; } = TimeResolution.Seconds;

        public bool SendCRDefault { get; set; } = true;

        public bool SendLFDefault { get; set; } = true;

        public string CustomTimeStamp { get; set; } = "";

        public bool ClearOnSend { get; set; }

        #region IXmlDataSerializer

        /// <summary>
        /// Messages are appended without clearing the list first, so loading into an instance that
        /// already has history keeps the old entries in front of the loaded ones.
        /// </summary>
        public void LoadState(XmlNode xnParent)
        {
            foreach (XmlNode xnMessage in xnParent.SelectNodes("MessageHistory/Message"))
            {
                MessageHistory.Add(xnMessage.InnerText);
            }

            // The current value goes in as the default, so each setting keeps its initializer
            // value (for example true for AutoCompleteDefault) when ValueOrDefault finds nothing
            // to replace it.
            AutoCompleteDefault = xnParent.ValueOrDefault("AutoCompleteDefault", AutoCompleteDefault);
            WordWrapDefault = xnParent.ValueOrDefault("WordWrapDefault", WordWrapDefault);
            IncludeTimeDefault = xnParent.ValueOrDefault("IncludeTimeDefault", IncludeTimeDefault);
            IncludeDateDefault = xnParent.ValueOrDefault("IncludeDateDefault", IncludeDateDefault);
            TimeResolutionDefault = xnParent.ValueOrDefault("TimeResolutionDefault", TimeResolutionDefault);
            SendCRDefault = xnParent.ValueOrDefault("SendCRDefault", SendCRDefault);
            SendLFDefault = xnParent.ValueOrDefault("SendLFDefault", SendLFDefault);
            CustomTimeStamp = xnParent.ValueOrDefault("CustomTimeStamp", CustomTimeStamp);
            ClearOnSend = xnParent.ValueOrDefault("ClearOnSend", ClearOnSend);
        }

        public void SaveState(XmlWriter xwOut, bool bTemplate)
        {
            xwOut.WriteStartElement("MessageHistory");
            foreach (string strMessage in MessageHistory)
            {
                xwOut.WriteElementString("Message", strMessage);
            }
            xwOut.WriteEndElement();

            xwOut.WriteElementString("AutoCompleteDefault", XmlConvert.ToString(AutoCompleteDefault));
            xwOut.WriteElementString("WordWrapDefault", XmlConvert.ToString(WordWrapDefault));
            xwOut.WriteElementString("IncludeTimeDefault", XmlConvert.ToString(IncludeTimeDefault));
            xwOut.WriteElementString("IncludeDateDefault", XmlConvert.ToString(IncludeDateDefault));
            // The enum is written by name through ToString, while the booleans go through
            // XmlConvert, which writes "true" or "false".
            xwOut.WriteElementString("TimeResolutionDefault", TimeResolutionDefault.ToString());
            xwOut.WriteElementString("SendCRDefault", XmlConvert.ToString(SendCRDefault));
            xwOut.WriteElementString("SendLFDefault", XmlConvert.ToString(SendLFDefault));
            // The text is written as it stands; with the default empty string this gives an empty
            // CustomTimeStamp element.
            xwOut.WriteElementString("CustomTimeStamp", CustomTimeStamp);
            xwOut.WriteElementString("ClearOnSend", XmlConvert.ToString(ClearOnSend));
        }

        #endregion
    }
}
