using System;
using Gardalor.Events;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// The base of every event the program raises, saves and hands to scenarios. A plug-in makes its
    /// own event types by deriving from it and registering them with
    /// <see cref="IPluginHost.RegisterExternalEvent"/>; the event's identity is its class's Guid attribute.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class RawEvent
    {
        /// <summary>
        /// The channel the event belongs to; Guid.Empty for a system-wide event.
        /// </summary>
        public Guid ChannelId;

        /// <summary>
        /// When the event happened, in UTC.
        /// </summary>
        public DateTime EventTime = DateTime.UtcNow;

        /// <summary>
        /// Free text attached to the event (by an operator or by the source that raised it).
        /// </summary>
        public string Comment;

        /// <summary>
        /// The event's text for the event viewer; an event type with fields of its own overrides it.
        /// </summary>
        public virtual EventTextDescription GetDescription(IToStringConverter converter)
        {
            return new EventTextDescription(Comment ?? string.Empty);
        }

        /// <summary>
        /// What the event hands to the server's other services besides its fields; null when it has nothing.
        /// </summary>
        public virtual object GetAttachments()
        {
            return null;
        }
    }
}
