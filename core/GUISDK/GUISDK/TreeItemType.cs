namespace GUISDK
{
    /// <summary>
    /// What a node of a tree stands for (channels trees; users and groups tree).
    /// </summary>
    public enum TreeItemType
    {
        Channel,
        View,
        VideoAnalytic,
        VideoAnalyticCollection,
        Group,
        User,
        ActiveDirectory,
        UnionUser
    }
}
