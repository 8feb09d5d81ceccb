/*
 * Loads and saves the project as one XML document with visualizers, data-stores and package
 * sections, and tracks unsaved changes. Open keeps the visualizers node as read, parks each saved
 * data store under its (type, name) key, and parses the package into an XElement.
 * TryFindOrCreateDataStore creates a store on first request and loads it from the parked element.
 * Save writes parked elements back unchanged and live stores from their current state, so stores
 * nobody requested survive a round trip. It lets the persistors update the package first, then
 * builds the whole document in memory before writing the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;

using ZENVAREL.Persistence;

namespace ZENVAREL.Project
{
    /// <summary>
    /// The project: one XML file holding the visualizers' saved states, the shared data stores and the package.
    /// </summary>
    public class ProjectFile : IProjectFile, IDataStoreContainer
    {
        /// <summary>
        /// Key is (type name, store name), with "" for an unnamed store.
        /// </summary>
        private readonly Dictionary<(string, string), IXmlDataSerializer> m_DataStores = new Dictionary<(string, string), IXmlDataSerializer>();
        /// <summary>
        /// Saved stores that no TryFindOrCreateDataStore call has claimed yet.
        /// </summary>
        private readonly Dictionary<(string, string), XmlElement> m_SavedDataStores = new Dictionary<(string, string), XmlElement>();

        public event EventHandler DirtyChanged;

        public ProjectFile()
        {
            Package = new ProjectPackage(new XElement("package"));
        }

        public static ProjectFile Open(string strPath)
        {
            var xdProject = new XmlDocument();
            xdProject.Load(strPath);
            if (xdProject.DocumentElement.Name != "zenvarel-project")
            {
                throw new XmlException(Path.GetFileName(strPath) + " is not a ZENVAREL project");
            }

            var Project = new ProjectFile();
            Project.FilePath = Path.GetFullPath(strPath);
            Project.Visualizers = xdProject.DocumentElement.SelectSingleNode("visualizers");
            foreach (XmlElement xeStore in xdProject.DocumentElement.SelectNodes("data-stores/data-store"))
            {
                // GetAttribute gives "" for a missing name, matching the "" key of an unnamed
                // request; a later duplicate key overwrites an earlier one.
                Project.m_SavedDataStores[(xeStore.GetAttribute("type"), xeStore.GetAttribute("name"))] = xeStore;
            }

            XmlNode xnPackage = xdProject.DocumentElement.SelectSingleNode("package");
            if (xnPackage != null)
            {
                // Without a package element, the empty package from the constructor stays.
                Project.Package = new ProjectPackage(XElement.Parse(xnPackage.OuterXml));
            }

            return Project;
        }

        public string FilePath { get; private set; }

        public string ProjectFolder
        {
            get { return FilePath == null ? null : Path.GetDirectoryName(FilePath); }
        }

        public XmlNode Visualizers { get; private set; }

        public ProjectPackage Package { get; private set; }

        public bool IsDirty { get; private set; }

        public void MarkDirty()
        {
            SetDirty(true);
        }

        private void SetDirty(bool bDirty)
        {
            // DirtyChanged fires only on a real change.
            if (IsDirty != bDirty)
            {
                IsDirty = bDirty;
                DirtyChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public T TryFindOrCreateDataStore<T>(string strName = null) where T : class, IXmlDataSerializer, new()
        {
            // For example, TryFindOrCreateDataStore<Foo>() uses ("Foo", "") and picks up a saved
            // Foo data-store with no name attribute.
            var Key = (typeof(T).Name, strName ?? "");
            if (!m_DataStores.TryGetValue(Key, out IXmlDataSerializer Store))
            {
                Store = new T();
                if (m_SavedDataStores.TryGetValue(Key, out XmlElement xeSaved))
                {
                    Store.LoadState(xeSaved);
                    // Removing the parked element keeps Save from writing this store twice.
                    m_SavedDataStores.Remove(Key);
                }

                m_DataStores.Add(Key, Store);
            }

            return (T)Store;
        }

        public void Save(string strPath, Action<XmlWriter> fnSaveVisualizers, IEnumerable<IApplicationComponentPackagePersistor> Persistors)
        {
            foreach (var Persistor in Persistors)
            {
                // Runs before the document is built, so the persistors' changes to Package are in
                // the output.
                Persistor.Save(Package, PersistentScope.Settings | PersistentScope.Project);
            }

            // The file is written only after the document is complete, so an exception while
            // building leaves the old file as it was.
            var msProject = new MemoryStream();
            using (var xwOut = XmlWriter.Create(msProject, new XmlWriterSettings { Indent = true }))
            {
                xwOut.WriteStartElement("zenvarel-project");

                xwOut.WriteStartElement("visualizers");
                fnSaveVisualizers(xwOut);
                xwOut.WriteEndElement();

                xwOut.WriteStartElement("data-stores");
                foreach (var xeSaved in m_SavedDataStores.Values)
                {
                    xeSaved.WriteTo(xwOut);
                }

                foreach (var Store in m_DataStores)
                {
                    xwOut.WriteStartElement("data-store");
                    xwOut.WriteAttributeString("type", Store.Key.Item1);
                    xwOut.WriteAttributeString("name", Store.Key.Item2);
                    Store.Value.SaveState(xwOut, false);
                    xwOut.WriteEndElement();
                }
                xwOut.WriteEndElement();

                Package.Element.WriteTo(xwOut);

                xwOut.WriteEndElement();
            }

            File.WriteAllBytes(strPath, msProject.ToArray());
            // ProjectFolder follows the new path, and the project counts as saved.
            FilePath = Path.GetFullPath(strPath);
            SetDirty(false);
        }
    }
}
