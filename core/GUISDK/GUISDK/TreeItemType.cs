namespace GUISDK
{
    /// <summary>
    /// What a node of a channels tree stands for.
    /// </summary>
    public enum TreeItemType
    {
        Channel,
        View
    }
}
