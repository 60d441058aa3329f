using System;

namespace Gardalor.ClientServer.Rest.Channels.JsonObjects
{
    /// <summary>The servers a channel is bound to; a null id leaves that binding as it is, Guid.Empty removes it.</summary>
    public class RestServerBindingsSettings
    {
        public Guid? OwnerServerId { get; set; }

        public Guid? ReservedServerId { get; set; }

        public Guid? ReplicationServerId { get; set; }

        public Guid? VideoAnalyticsServerId { get; set; }
    }
}
