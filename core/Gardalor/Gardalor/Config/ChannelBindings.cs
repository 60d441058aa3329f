using System;
using System.Collections.Generic;

namespace Gardalor.Config
{
    /// <summary>Which server a channel is bound to.</summary>
    public class ChannelBindings
    {
        public Guid ServerId { get; set; }

        /// <summary>The server the channel was bound to before it was moved to ServerId; Guid.Empty when never moved.</summary>
        public Guid PreviousServerId { get; set; }

        /// <summary>The channel's index (its cell) on each map it is placed on, by map id.</summary>
        public Dictionary<Guid, int> SecMapIndexes { get; set; } = new Dictionary<Guid, int>();

        public bool MapContainsSecMap(SecMap secMap)
        {
            return SecMapIndexes.ContainsKey(secMap.Id);
        }

        public int MapIndexBySecMap(SecMap secMap)
        {
            return SecMapIndexes[secMap.Id];
        }

        /// <summary>The server that reserves the channel; Guid.Empty for none.</summary>
        public Guid ReservingServerId { get; set; }

        /// <summary>The same server as ReservingServerId, under the name the configurator and storage use.</summary>
        [Newtonsoft.Json.JsonIgnore]
        public Guid ReservedServerId
        {
            get { return ReservingServerId; }
            set { ReservingServerId = value; }
        }

        /// <summary>The user groups that may not view the channel's archive.</summary>
        public List<Guid> ArchiveForbiddenGroups { get; set; } = new List<Guid>();

        public bool IsArchiveForbidden(UserGroup group)
        {
            return ArchiveForbiddenGroups.Contains(group.Id);
        }

        /// <summary>The user groups that may not configure the channel.</summary>
        public List<Guid> ConfigureForbiddenGroups { get; set; } = new List<Guid>();

        public bool IsConfigureForbidden(UserGroup group)
        {
            return ConfigureForbiddenGroups.Contains(group.Id);
        }
    

        /// <summary>The server that analyses the channel's video; Guid.Empty for none.</summary>
        public Guid VideoAnalyticsServerId { get; set; }

        /// <summary>The channel's analysis runs on a video-analytics server of its own.</summary>
        public bool IsUseRemoteVideoAnalyticsServer()
        {
            return VideoAnalyticsServerId != Guid.Empty;
        }

        /// <summary>A copy that shares nothing with these bindings (for a copied channel).</summary>
        public ChannelBindings GetCopiedChannelBindings()
        {
            return this.DeepCopy();
        }

        /// <summary>The server the channel's archive is replicated to; Guid.Empty for none.</summary>
        public Guid ReplicationServerId { get; set; }
    

        /// <summary>The user groups that may not view the channel's live video.</summary>
        public List<Guid> RealTimeForbiddenGroups { get; set; } = new List<Guid>();

        public bool IsRealTimeForbidden(UserGroup group)
        {
            return RealTimeForbiddenGroups.Contains(group.Id);
        }
    }
}
