/*
 * Command whose KeyId element holds an unsigned 64-bit key number and whose KeyC2V element holds
 * text.
 */
using System.Xml.Serialization;

namespace ActivationServer.Domain.Xml.Entities.Requests.Input
{
    [XmlRoot("Command")]
    public class MakeOldSoftKeyUpgradeRequest : Request
    {
        [XmlElement("KeyId")]
        public ulong KeyId { get; set; }

        [XmlElement("KeyC2V")]
        public string KeyC2V { get; set; }
    }

}
