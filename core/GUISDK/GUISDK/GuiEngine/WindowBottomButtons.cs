namespace GUISDK.GuiEngine
{
    /// <summary>The buttons a presented window shows at its bottom.</summary>
    public enum WindowBottomButtons
    {
        None,
        OkCancel,
        CloseOnly
    }
}
