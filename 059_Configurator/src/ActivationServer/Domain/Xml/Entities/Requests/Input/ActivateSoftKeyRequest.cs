/*
 * Activation command body: besides the inherited Name attribute it carries the activation code,
 * c2v as text, and key type, product type and disabled-module elements, all mapped by
 * XmlSerializer.
 */
using System;
using System.Xml.Serialization;
using Gardalor.ClientServer;

namespace ActivationServer.Domain.Xml.Entities.Requests.Input
{
    [XmlRoot("Command")]
    public class ActivateSoftKeyRequest : Request
    {
        public Guid ActivationCode { get; set; }

        [XmlElement("c2v")] public string C2V { get; set; }

        [XmlElement( "HaspKeyType" )] public string HaspKeyType { get; set; }
        [XmlElement( "ServerProductType" )] public string ServerProductType { get; set; }
        [XmlElement( "ServerDisabledModules" )] public ServerPlatformDisabledModules ServerDisabledModules { get; set; }
    }
}
