/*
 * Server reply envelope with command id and name, error code, message and two timestamp strings;
 * the generic subtype adds a SpecialInfo element of any class type under the same ServerResponse
 * root.
 */
using System;
using System.Xml.Serialization;

namespace ActivationServer.Domain.Xml.Entities
{
    [XmlRoot("ServerResponse")]
    public class ServerResponse
    {
        public Guid CommandId { get; set; }
        public string CommandName { get; set; }
        public int ErrorCode { get; set; }
        public string Message { get; set; }
        public string Timestamp { get; set; }
        public string UtcTimestamp { get; set; }
    }

    [XmlRoot("ServerResponse")]
    public class SpecialServerResponse<TSpecialInfo> : ServerResponse
        where TSpecialInfo : class
    {
        public TSpecialInfo SpecialInfo { get; set; }
    }
}
