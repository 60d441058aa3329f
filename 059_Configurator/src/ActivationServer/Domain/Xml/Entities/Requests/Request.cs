/*
 * Base of command bodies; the name given to the protected constructor is written as the Name
 * attribute.
 */
using System.Xml.Serialization;

namespace ActivationServer.Domain.Xml.Entities.Requests
{
    [XmlRoot("Command")]
    public abstract class Request
    {
        [XmlAttribute]
        public string Name { get; set; }

        protected Request()
        {
        }

        protected Request( string name )
        {
            Name = name;
        }
    }
}
