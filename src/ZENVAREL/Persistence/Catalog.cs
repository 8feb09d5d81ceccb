/*
 * Wraps one catalog XML element whose entry children carry instance-id, creation-id and name
 * attributes plus a component's stored content. Lookups match by instance id when the entry has
 * one, else by name. AddOrUpdate builds a fresh element through a StoreWriter and swaps it in.
 * RemoveIfNotPresent prunes entries by instance id. Changes go straight into the shared element,
 * so they show in the package holding it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace ZENVAREL.Persistence
{
    /// <summary>
    /// The entries one component keeps in the package; each entry's store is its &lt;entry&gt; element.
    /// </summary>
    public class Catalog
    {
        private readonly XElement m_xeCatalog;

        internal Catalog(XElement xeCatalog)
        {
            m_xeCatalog = xeCatalog;
        }

        public IEnumerable<CatalogEntry> Entries
        {
            get
            {
                // Returns a list, not a live view; a missing attribute becomes null through the
                // string cast.
                return m_xeCatalog.Elements("entry").Select(x => new CatalogEntry((string)x.Attribute("instance-id"),
                    (string)x.Attribute("creation-id"), (string)x.Attribute("name"))).ToList();
            }
        }

        public CatalogEntry FindEntry(string strName)
        {
            return Entries.FirstOrDefault(x => x.Name == strName);
        }

        public XElement GetStoreContainer(CatalogEntry Entry)
        {
            // With a null InstanceId and a null Name, this matches an element lacking the name
            // attribute.
            return m_xeCatalog.Elements("entry").FirstOrDefault(x => Entry.InstanceId != null
                ? (string)x.Attribute("instance-id") == Entry.InstanceId
                : (string)x.Attribute("name") == Entry.Name);
        }

        /// <summary>
        /// Replaces the entry's content (matched by instance id when it has one, else by name) with what fnWrite writes.
        /// </summary>
        public void AddOrUpdate(CatalogEntry Entry, PersistentScope Scope, Action<IStoreWriter> fnWrite)
        {
            var xeEntry = new XElement("entry");
            // A null value omits the attribute, so a name-only entry is written with just its
            // name.
            xeEntry.SetAttributeValue("instance-id", Entry.InstanceId);
            xeEntry.SetAttributeValue("creation-id", Entry.CreationId);
            xeEntry.SetAttributeValue("name", Entry.Name);
            fnWrite(new StoreWriter(xeEntry));

            // Only the first match is replaced, and the old content is dropped rather than merged.
            var xeOld = GetStoreContainer(Entry);
            if (xeOld != null)
            {
                xeOld.ReplaceWith(xeEntry);
            }
            else
            {
                m_xeCatalog.Add(xeEntry);
            }
        }

        public void RemoveIfNotPresent(IEnumerable<string> InstanceIds)
        {
            var Keep = new HashSet<string>(InstanceIds);
            // An entry without an instance-id attribute reads as null, so it is removed unless
            // InstanceIds contains null.
            m_xeCatalog.Elements("entry").Where(x => !Keep.Contains((string)x.Attribute("instance-id"))).Remove();
        }
    }

    public class CatalogEntry
    {
        /// <summary>
        /// Leaves InstanceId null, so GetStoreContainer matches this entry by name.
        /// </summary>
        public CatalogEntry(string strName)
        {
            Name = strName;
        }

        public CatalogEntry(string strInstanceId, string strCreationId, string strName)
        {
            InstanceId = strInstanceId;
            CreationId = strCreationId;
            Name = strName;
        }

        public string InstanceId { get; }

        public string CreationId { get; }

        public string Name { get; }
    }
}
