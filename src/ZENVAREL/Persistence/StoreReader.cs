/*
 * Reads a store in the layout StoreWriter writes: project-settings and user-settings sections, and
 * wave clips as base64 text. A missing section gives a SettingsReader whose lookups all fail, so
 * callers get their defaults. FindAudioWave returns a new stream over the decoded bytes, or null.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ZENVAREL.Persistence
{
    public interface IStoreReader
    {
        SettingsReader ProjectSettings { get; }

        SettingsReader UserSettings { get; }

        Stream FindAudioWave(string strName);
    }

    public class StoreReader : IStoreReader
    {
        private readonly XElement m_xeStore;

        public StoreReader(XElement xeStore)
        {
            m_xeStore = xeStore;
            ProjectSettings = new SettingsReader(xeStore.Element("project-settings"));
            UserSettings = new SettingsReader(xeStore.Element("user-settings"));
        }

        public SettingsReader ProjectSettings { get; }

        public SettingsReader UserSettings { get; }

        public Stream FindAudioWave(string strName)
        {
            var xeWave = m_xeStore.Elements("wave").FirstOrDefault(x => (string)x.Attribute("name") == strName);
            return xeWave == null ? null : new MemoryStream(Convert.FromBase64String(xeWave.Value));
        }
    }

    public class SettingsReader
    {
        private readonly XElement m_xeSettings;

        internal SettingsReader(XElement xeSettings)
        {
            m_xeSettings = xeSettings;
        }

        /// <summary>
        /// Default goes in by ref and is overwritten only when the setting exists; for example,
        /// GetOrDefault("Count", 5) gives 12 for a Count element holding 12, and 5 without one.
        /// </summary>
        public T GetOrDefault<T>(string strName, T Default)
        {
            TryGet(strName, ref Default);
            return Default;
        }

        public bool TryGet(string strName, out XElement Value)
        {
            // An XElement value is kept as the setting's first child, which is what
            // SettingsWriter.Set stores.
            Value = m_xeSettings?.Element(strName)?.Elements().FirstOrDefault();
            return Value != null;
        }

        public bool TryGet<T>(string strName, ref T Value)
        {
            var xeValue = m_xeSettings?.Element(strName);
            if (xeValue == null)
            {
                return false;
            }

            // Converts with the invariant culture; text that doesn't convert throws rather than
            // returning false.
            Value = (T)Convert.ChangeType(xeValue.Value, typeof(T), CultureInfo.InvariantCulture);
            return true;
        }
    }
}
