/*
 * Wraps the package element and hands out one Catalog per container path, keyed by the catalog's
 * path attribute. GetCatalog creates and appends an empty catalog on the first request. Repeated
 * calls with the same path therefore reach the same element. ContainerPath only carries that
 * string.
 */
using System.Linq;
using System.Xml.Linq;

namespace ZENVAREL.Persistence
{
    /// <summary>
    /// The components' catalogs, kept as the project file's &lt;package&gt; element.
    /// </summary>
    public class ProjectPackage
    {
        internal ProjectPackage(XElement xePackage)
        {
            Element = xePackage;
        }

        internal XElement Element { get; }

        public Catalog GetCatalog(ContainerPath Path)
        {
            // If several catalogs share a path, the first in document order is used.
            var xeCatalog = Element.Elements("catalog").FirstOrDefault(x => (string)x.Attribute("path") == Path.Path);
            if (xeCatalog == null)
            {
                xeCatalog = new XElement("catalog", new XAttribute("path", Path.Path));
                Element.Add(xeCatalog);
            }

            return new Catalog(xeCatalog);
        }
    }

    public class ContainerPath
    {
        public ContainerPath(string strPath)
        {
            Path = strPath;
        }

        public string Path { get; }
    }
}
