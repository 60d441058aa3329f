using System.Xml.Serialization;

namespace ActivationServer.Domain.Xml.Entities.Requests.Input
{
    /// <summary>A command about one key (its licence, whether it needs an upgrade).</summary>
    [XmlRoot("Command")]
    public class KeyRequest : Request
    {
        public KeyRequest()
        {
        }

        public KeyRequest(string name, ulong keyId)
            : base(name)
        {
            KeyId = keyId;
        }

        [XmlElement("KeyId")]
        public ulong KeyId { get; set; }
    }
}
