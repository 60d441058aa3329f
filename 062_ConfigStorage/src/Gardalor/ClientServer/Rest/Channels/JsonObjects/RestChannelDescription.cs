using System;

namespace Gardalor.ClientServer.Rest.Channels.JsonObjects
{
    /// <summary>A channel as /configure/channels gives and takes it. A value left null leaves the channel's own.</summary>
    public class RestChannelDescription
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public bool? Enabled { get; set; }

        public RestServerBindingsSettings ServerBindingsSettings { get; set; }

        /// <summary>The camera connection; given for one channel, left out of the list.</summary>
        public RestConnectionSettings ConnectionSettings { get; set; }
    }
}
