/*
 * Writes a component's store into the element it is given. Construction appends new
 * project-settings and user-settings sections rather than finding existing ones.
 * Catalog.AddOrUpdate hands it a fresh entry element for this reason. ReplaceWaveClip keeps one
 * base64 wave element per clip name.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ZENVAREL.Persistence
{
    public interface IStoreWriter
    {
        SettingsWriter ProjectSettings { get; }

        SettingsWriter UserSettings { get; }

        void ReplaceWaveClip(string strName, Stream Clip);
    }

    internal class StoreWriter : IStoreWriter
    {
        private readonly XElement m_xeStore;

        public StoreWriter(XElement xeStore)
        {
            m_xeStore = xeStore;
            ProjectSettings = new SettingsWriter(xeStore, "project-settings");
            UserSettings = new SettingsWriter(xeStore, "user-settings");
        }

        public SettingsWriter ProjectSettings { get; }

        public SettingsWriter UserSettings { get; }

        public void ReplaceWaveClip(string strName, Stream Clip)
        {
            var msClip = new MemoryStream();
            // Rewinds so the whole clip is copied whatever the stream's position, which needs a
            // seekable stream.
            Clip.Seek(0, SeekOrigin.Begin);
            Clip.CopyTo(msClip);

            var xeWave = new XElement("wave", new XAttribute("name", strName), Convert.ToBase64String(msClip.ToArray()));
            // Drops any earlier clip of this name first, so each name appears once.
            m_xeStore.Elements("wave").Where(x => (string)x.Attribute("name") == strName).Remove();
            m_xeStore.Add(xeWave);
        }
    }

    public class SettingsWriter
    {
        private readonly XElement m_xeSettings;

        internal SettingsWriter(XElement xeStore, string strSection)
        {
            m_xeSettings = new XElement(strSection);
            xeStore.Add(m_xeSettings);
        }

        /// <summary>
        /// Keeps the value (bool, int, string, or an XElement kept as the setting's child).
        /// </summary>
        public void Set(string strName, object Value)
        {
            // Removes the first element of this name, then appends the new one at the end; an
            // XElement value becomes its child.
            m_xeSettings.SetElementValue(strName, null);
            m_xeSettings.Add(new XElement(strName, Value));
        }
    }
}
