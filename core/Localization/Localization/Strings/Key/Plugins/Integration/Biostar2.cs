namespace Localization.Strings.Key.Plugins.Integration
{
    /// <summary>
    /// String-table keys of the Biostar2 plug-in, as constants for attribute arguments.
    /// </summary>
    public static class Biostar2
    {
        public const string PluginName = "Plugins.Integration.Biostar2.PluginName";

        public static class Events
        {
            public const string EventName = "Plugins.Integration.Biostar2.Events.EventName";
            public const string EventTypeCode = "Plugins.Integration.Biostar2.Events.EventTypeCode";
            public const string EventTypeDescription = "Plugins.Integration.Biostar2.Events.EventTypeDescription";
            public const string EventTypeNumberCode = "Plugins.Integration.Biostar2.Events.EventTypeNumberCode";
            public const string DeviceId = "Plugins.Integration.Biostar2.Events.DeviceId";
            public const string DeviceName = "Plugins.Integration.Biostar2.Events.DeviceName";
            public const string DoorId = "Plugins.Integration.Biostar2.Events.DoorId";
            public const string DoorName = "Plugins.Integration.Biostar2.Events.DoorName";
            public const string UserId = "Plugins.Integration.Biostar2.Events.UserId";
            public const string UserName = "Plugins.Integration.Biostar2.Events.UserName";
            public const string UserGroupId = "Plugins.Integration.Biostar2.Events.UserGroupId";
            public const string UserGroupName = "Plugins.Integration.Biostar2.Events.UserGroupName";
        }
    }
}
