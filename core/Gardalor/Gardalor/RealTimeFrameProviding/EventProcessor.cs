using System;
using Gardalor.Action_;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// A server plug-in that raises events on a channel from an outside system. Its identity is its
    /// class's Guid attribute, the id under which a channel lists it among its attached event
    /// processors and keeps its settings. The server creates one per channel that has it attached,
    /// sets <see cref="EventSink"/>, calls <see cref="Start"/> with the plug-in's general settings and
    /// the channel's own, and calls <see cref="Stop"/> when the channel stops or its settings change.
    /// </summary>
    public abstract class EventProcessor
    {
        /// <summary>
        /// Receives every event the processor raises; set by the server before Start (the server's
        /// sink knows the processor's channel).
        /// </summary>
        public GenerateEventDelegate EventSink { get; set; }

        public abstract void Start(PluginSettings settings);

        public abstract void Stop();

        /// <summary>
        /// The older settings dialog, shown by the configurator for a processor without an
        /// <see cref="IEventProcessorConfigurator"/>; returns the settings to store.
        /// </summary>
        public abstract PluginSettings SetSettings(PluginSettings settings);

        /// <summary>
        /// Raises an event on the processor's channel.
        /// </summary>
        protected void GenerateEvent(RawEvent rawEvent, bool immediately)
        {
            EventSink(rawEvent, immediately);
        }
    }
}
