using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Where the server's channels hand the events their video analysts and event processors raise:
    /// each event is logged and passed to the subscribers of EventReceived.
    /// </summary>
    public class ServerEventReceiver
    {
        private readonly IMcLogger _logger = LoggerFactory.GetLogger("Events");

        public ServerEventReceiver(Guid id)
        {
            Id = id;
        }

        public Guid Id { get; }

        /// <summary>
        /// The channel, the event and the raiser's needToSave; which events the archive keeps, their
        /// type's EventSaveable attribute says (see ArchiveWriter).
        /// </summary>
        public event Action<Guid, RawEvent, bool> EventReceived;

        public void ReceiveEvent(Guid channelId, RawEvent rawEvent, bool needToSave)
        {
            _logger.LogInfo("Event " + rawEvent.GetType().Name + " on channel " + channelId);
            EventReceived?.Invoke(channelId, rawEvent, needToSave);
        }
    }
}
