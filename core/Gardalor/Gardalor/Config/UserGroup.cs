using System;
using System.Collections.Generic;

namespace Gardalor.Config
{
    /// <summary>A group of users: its rights and the maps it may see.</summary>
    public class UserGroup
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public List<Guid> AllowedSecMaps { get; set; } = new List<Guid>();

        public bool CanConfigure { get; set; }

        public bool IsAdmin { get; set; }

        /// <summary>A junior administrator: may configure only what CanConfigureChannels and CanConfigureServers allow.</summary>
        public bool IsJuniorAdmin { get; set; }

        public bool CanConfigureChannels { get; set; }

        public bool CanConfigureServers { get; set; }

        public bool CanModifyCameras { get; set; }

        public bool CanAddCameras { get; set; }

        public bool CanRemoveChannels { get; set; }

        public bool FullConfigAccess { get; set; }

        /// <summary>Plans the group may not see.</summary>
        public List<Guid> ForbiddenPlans { get; set; } = new List<Guid>();

        /// <summary>Servers the group may not use.</summary>
        public List<Guid> ForbiddenServers { get; set; } = new List<Guid>();

        /// <summary>Analytics modules whose events the group may not see.</summary>
        public List<Guid> ForbiddenAnaliticModules { get; set; } = new List<Guid>();

        public bool CanAccessArchiveMarks { get; set; }

        public bool CanAccessArchiveEpisodes { get; set; }

        public bool CanChangePassword { get; set; }

        public bool CanConfigureVideowall { get; set; }

        public bool CanBrowsingVideowall { get; set; }

        public bool MessengerCanSendMessages { get; set; }

        public bool MessengerCanReceiveMessages { get; set; }
    }
}
