namespace GUISDK
{
    /// <summary>
    /// What a node of a tree stands for (channels trees; users and groups tree).
    /// </summary>
    public enum TreeItemType
    {
        Channel,
        /// <summary>A folder of the configuration's channels tree.</summary>
        CategoryItem,
        /// <summary>One zone of a channel.</summary>
        CameraOneZone,
        View,
        VideoAnalytic,
        VideoAnalyticCollection,
        Group,
        User,
        ActiveDirectory,
        UnionUser,

        /// <summary>A channel of the configuration's channels tree: Channel under the names the cameras, automation and analytics trees read.</summary>
        Item = Channel,
        Camera = Channel,
        SecChannel = Channel,

        /// <summary>One zone of a channel: CameraOneZone under the name the reports read.</summary>
        Zone = CameraOneZone
    }
}
