/*
 * Wraps a licence body string, serialized as a Lic element; the empty constructor leaves Body
 * null.
 */
using System.Xml.Serialization;

namespace ActivationServer.Domain.Xml.Entities
{
    public class Licence
    {
        [XmlElement("Lic")]
        public string Body { get; set; }

        public Licence()
        {
        }

        public Licence( string body )
        {
            Body = body;
        }
    }
}
