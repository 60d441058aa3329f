using System;

namespace ParsecPlugin.Parsec
{
    /// <summary>
    /// An event of a Parsec domain: the access point it came from (id and name), its topic as the type,
    /// its code and its subject (the credential holder).
    /// </summary>
    public class EventMessage
    {
        public Guid EventSourceId { get; set; }

        public string EventSource { get; set; }

        public string EventType { get; set; }

        public int EventCode { get; set; }

        public string Subject { get; set; }
    }
}
