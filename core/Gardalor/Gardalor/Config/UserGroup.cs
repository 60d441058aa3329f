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

        /// <summary>One right for a channel's live video and its archive: the rights editors tie the two together.</summary>
        public bool IsOnePermission { get; set; }

        public bool CanConfigureVideowall { get; set; }

        public bool CanBrowsingVideowall { get; set; }

        public bool MessengerCanSendMessages { get; set; }

        public bool MessengerCanReceiveMessages { get; set; }

        public bool CanAcceptAlarmWithoutConfirmation { get; set; }

        public bool CanAccessEditingAnalystPluginsInClient { get; set; }

        public bool CanAccessExpertMode { get; set; }

        public bool CanAccessGis { get; set; }

        public bool CanAccessNewCamera { get; set; }

        public bool CanAccessPlans { get; set; }

        public bool CanAccessReports { get; set; }

        public bool CanAccessSearch { get; set; }

        public bool CanAccessToAllUsersInUnifiedLog { get; set; }

        public bool CanAccessUnifiedLog { get; set; }

        public bool CanChangeChannelMode { get; set; }

        public bool CanConfigureWorkplace { get; set; }

        public bool CanCreateViews { get; set; }

        public bool CanDelayedClientReload { get; set; }

        public bool CanEditParkingZoneCount { get; set; }

        public bool CanGetTranscodedVideoFromMobileServer { get; set; }

        public bool CanManageRec { get; set; }

        public bool CanPTZ { get; set; }

        public bool CanReceiveMobilePush { get; set; }

        public bool CanReceiveSound { get; set; }

        public bool CanRemoveBlurring { get; set; }

        public bool CanRunUserScenarios { get; set; }

        public bool CanShutdown { get; set; }

        public bool CanTransmitSound { get; set; }

        public bool CanUseArchiveExport { get; set; }

        public bool CanUseDatabase { get; set; }

        public bool CanWorkWithCell { get; set; }

        public bool IsLimitOfClientConnectionsPerUserEnabled { get; set; }

        /// <summary>How many clients one user of the group may run at once, while the limit is on.</summary>
        public int LimitOfClientConnectionsPerUser { get; set; }

        public PtzPriorityLevel PtzPriority { get; set; }

        public ArchiveEpisodesAccessLevel ArchiveEpisodesAccessLevel { get; set; }

        public string Comment { get; set; }

        /// <summary>An operator: neither an administrator nor allowed to configure.</summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool IsOperator
        {
            get { return !IsAdmin && !CanConfigure; }
        }

        /// <summary>A copy of the group with its rights and lists (the lists copied, not shared).</summary>
        /// <summary>Gives the group every right: an administrator with full access whom nothing is forbidden.</summary>
        public void GrantRootPermissions()
        {
            foreach (var property in GetType().GetProperties())
            {
                if (property.PropertyType == typeof(bool) && property.CanWrite
                    && (property.Name.StartsWith("Can") || property.Name == nameof(IsAdmin) || property.Name == nameof(FullConfigAccess)))
                {
                    property.SetValue(this, true);
                }
            }
            IsJuniorAdmin = false;
            ForbiddenPlans.Clear();
            ForbiddenServers.Clear();
            ForbiddenAnaliticModules.Clear();
        }

        /// <summary>
        /// The rights of a new group: every right of the client (Can...) and access to the whole config, but
        /// neither administration nor configuration.
        /// </summary>
        public void GrantDefaultPermissions()
        {
            GrantRootPermissions();
            CanConfigure = CanConfigureChannels = CanConfigureServers = CanModifyCameras = CanAddCameras = CanRemoveChannels = false;
            IsAdmin = false;
        }

        /// <summary>Takes every right and list of the other group; the id, name and comment stay.</summary>
        public void CopyRigthsFromGroup(UserGroup source)
        {
            UserGroup copy = source.CloneExtendedInfo();
            foreach (var property in GetType().GetProperties())
            {
                if (property.CanWrite && property.Name != nameof(Id) && property.Name != nameof(Name) && property.Name != nameof(Comment))
                {
                    property.SetValue(this, property.GetValue(copy));
                }
            }
        }

        public void AllowPlan(Guid planId)
        {
            ForbiddenPlans.Remove(planId);
        }

        public void ForbidPlan(Guid planId)
        {
            if (!ForbiddenPlans.Contains(planId))
            {
                ForbiddenPlans.Add(planId);
            }
        }

        public UserGroup CloneExtendedInfo()
        {
            var clone = (UserGroup)MemberwiseClone();
            clone.AllowedSecMaps = new List<Guid>(AllowedSecMaps);
            clone.ForbiddenPlans = new List<Guid>(ForbiddenPlans);
            clone.ForbiddenServers = new List<Guid>(ForbiddenServers);
            clone.ForbiddenAnaliticModules = new List<Guid>(ForbiddenAnaliticModules);
            return clone;
        }
    }
}
