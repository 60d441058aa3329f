/*
 * XML shape of one key history event: Id and TimestampUtc (as Timestamp) become attributes of the
 * Event element, the other properties child elements, and C2V a c2v element that XmlSerializer
 * writes as base64.
 */
using System;
using System.Xml.Serialization;

namespace ActivationServer.Domain.Xml.Entities.Events
{
    [XmlRoot("Event")]
    public class Event
    {
        [XmlAttribute]
        public Guid Id { get; set; }

        [XmlAttribute("Timestamp")]
        public string TimestampUtc { get; set; }

        public int TypeCode { get; set; }

        public string TypeStr { get; set; }

        public string Comments { get; set; }
        public Guid ActivationCode { get; set; }

        [XmlElement("c2v")] public byte[] C2V { get; set; }

        public string KeyId { get; set; }
        public Guid LicId { get; set; }
    }
}
