/*
 * Reads a state from an XML node and writes it to an XmlWriter.
 */
using System.Xml;

namespace ZENVAREL.Persistence
{
    public interface IXmlDataSerializer
    {
        void LoadState(XmlNode xnParent);

        void SaveState(XmlWriter xwOut, bool bTemplate);
    }
}
