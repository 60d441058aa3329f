using System;

namespace Gardalor.ClientServer.Rest.Channels.JsonObjects
{
    /// <summary>A channel as a folder of /configure/secobjects lists it.</summary>
    public class RestChannelBriefDescription
    {
        public Guid Id { get; set; }

        public string Name { get; set; }
    }
}
