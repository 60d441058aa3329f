using System.Collections.Generic;
using System.Xml.Serialization;

namespace Gardalor.Config.XmlSerialization
{
    /// <summary>The config as /configex exports it to outside programs: the server answering, its servers and the user's channels.</summary>
    [XmlRoot("Configuration")]
    public class XmlConfig
    {
        [XmlAttribute]
        public string ServerName { get; set; }

        [XmlAttribute]
        public string UserName { get; set; }

        public List<XmlServer> Servers { get; set; } = new List<XmlServer>();

        public List<XmlChannel> Channels { get; set; } = new List<XmlChannel>();
    }
}
