namespace GUISDK
{
    /// <summary>
    /// What a context menu item of a list or tree asks its owner to do.
    /// </summary>
    public enum ContextMenuAction
    {
        Activate,
        Add,
        AddChannel,
        AddFolder,
        AddUser,
        BatchCreate,
        BeginEdit,
        Camera,
        Collapse,
        Copy,
        CopyCommonRtspUrl,
        CopyFirstRtspUrl,
        CopyInBuffer,
        CopySecondRtspUrl,
        CopySnapshotUrl,
        Cut,
        Deactivate,
        Delete,
        DeleteItem,
        DisableSchedule,
        Edit,
        EditItem,
        EditPermission,
        EnableSchedule,
        Expand,
        Header,
        ItemSelectedAndActionExecuted,
        ItemSelectedAndCustomActionExecuted,
        ItemSelectedAndEditTextActionExecuted,
        ItemSelectedAndWarningActionExecuted,
        Load,
        MoveDown,
        MoveUp,
        Paste,
        Remove,
        Rename,
        Save,
        SaveToDisk,
        Settings
    }
}
