using System;
using System.Xml.Serialization;

namespace Gardalor.Config.XmlSerialization
{
    /// <summary>A channel of the exported config, with the server it runs on and what the user may see of it.</summary>
    [XmlType("Channel")]
    public class XmlChannel
    {
        [XmlAttribute]
        public Guid Id { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public bool IsDisabled { get; set; }

        [XmlAttribute]
        public Guid ServerId { get; set; }

        [XmlAttribute]
        public bool RealTimeAllowed { get; set; }

        [XmlAttribute]
        public bool ArchiveAllowed { get; set; }
    }
}
