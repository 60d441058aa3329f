/*
 * Carries a single key type string read from or written to a HaspKeyType element.
 */
using System.Xml.Serialization;

namespace ActivationServer.Domain.Xml.Entities.Requests.Input
{
    public class HaspKeyTypeResponse
    {
        [XmlElement("HaspKeyType")]
        public string HaspKeyType { get; set; }
    }


}
