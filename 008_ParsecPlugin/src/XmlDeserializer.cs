using System.IO;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// Reads an XML text into a type by its elements' local names: the namespaces the sender used are
/// left aside.
/// </summary>
internal static class XmlDeserializer
{
    public static T Deserialize<T>(string xml)
    {
        using (var reader = new NamespaceIgnorantXmlReader(new StringReader(xml)))
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }

    private class NamespaceIgnorantXmlReader : XmlTextReader
    {
        public NamespaceIgnorantXmlReader(TextReader reader)
            : base(reader)
        {
            Namespaces = false;
        }

        public override string Name => LocalName;

        public override string LocalName
        {
            get
            {
                string name = base.LocalName;
                int colon = name.IndexOf(':');
                return colon < 0 ? name : NameTable.Add(name.Substring(colon + 1));
            }
        }

        public override string NamespaceURI => NameTable.Add(string.Empty);
    }
}
