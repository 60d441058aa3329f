namespace Configurator.TabPermissions.Cameras
{
    /// <summary>A channel and the selected group's rights to it: live video, archive, configuration.</summary>
    internal class ChannelRightsItemVm
    {
        public ChannelRightsItemVm(string name, bool isRtGranted, bool isArchiveGranted, bool isConfigureGranted)
        {
            Name = name;
            IsRtGranted = isRtGranted;
            IsArchiveGranted = isArchiveGranted;
            IsConfigureGranted = isConfigureGranted;
        }

        public string Name { get; }

        public bool IsRtGranted { get; }

        public bool IsArchiveGranted { get; }

        public bool IsConfigureGranted { get; }
    }
}
