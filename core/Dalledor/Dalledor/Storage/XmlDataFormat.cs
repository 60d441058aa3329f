using System;
using System.IO;
using System.Xml.Linq;

namespace Dalledor.Storage
{
    /// <summary>Reads and writes a stored object as an XML document, its root element being the object.</summary>
    public static class XmlDataFormat
    {
        public static T DeserializeFrom<T>(Stream stream, Func<IObjectStorageReader, T> read)
        {
            var document = XDocument.Load(stream);
            return read(new XmlObjectStorage(document.Root));
        }

        public static void SerializeTo(Stream stream, string rootName, Action<IObjectStorageWriter> write)
        {
            var root = new XElement(rootName);
            write(new XmlObjectStorage(root));
            new XDocument(root).Save(stream);
        }
    }
}
