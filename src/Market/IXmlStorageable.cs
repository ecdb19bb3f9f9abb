/*
 * Reads state from an XML node and writes it through an XmlWriter.
 */
using System.Xml;

namespace Market {
    public interface IXmlStorageable {
        void Read(XmlNode document);

        void Write(XmlWriter document);
    }
}
