using System;
using System.Xml.Serialization;

namespace Gardalor.Config.XmlSerialization
{
    /// <summary>A server of the exported config.</summary>
    [XmlType("Server")]
    public class XmlServer
    {
        [XmlAttribute]
        public Guid Id { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Url { get; set; }
    }
}
