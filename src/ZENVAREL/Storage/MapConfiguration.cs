using System.Xml;
using ZENVAREL.Persistence;
using ZENVAREL.ServicesModel.Persistence;

namespace ZENVAREL.Storage
{
    /// <summary>
    /// Map settings shared by the mapping visualizers and kept with the project.
    /// </summary>
    public class MapConfiguration : IXmlDataSerializer
    {
        /// <summary>
        /// The shared trial key. It is not held by this code, so the map server refuses it.
        /// </summary>
        private const string c_strTrialKey = "";

        public bool UseCustomAPIKey { get; set; }

        public string CustomAPIKey { get; set; } = "";

        /// <summary>
        /// Minimum seconds between map updates.
        /// </summary>
        public int MaxUpdateInterval { get; set; } = 10;

        public string GetAPIKey()
        {
            return UseCustomAPIKey ? CustomAPIKey : c_strTrialKey;
        }

        #region IXmlDataSerializer

        public void LoadState(XmlNode xnParent)
        {
            UseCustomAPIKey = xnParent.ValueOrDefault("UseCustomAPIKey", UseCustomAPIKey);
            CustomAPIKey = xnParent.SelectSingleNode("CustomAPIKey")?.InnerText ?? CustomAPIKey;
            MaxUpdateInterval = xnParent.ValueOrDefault("MaxUpdateInterval", MaxUpdateInterval);
        }

        public void SaveState(XmlWriter xwOut, bool bTemplate)
        {
            xwOut.WriteElementString("UseCustomAPIKey", XmlConvert.ToString(UseCustomAPIKey));
            xwOut.WriteElementString("CustomAPIKey", CustomAPIKey);
            xwOut.WriteElementString("MaxUpdateInterval", XmlConvert.ToString(MaxUpdateInterval));
        }

        #endregion
    }
}
