namespace GUISDK.GuiEngine
{
    /// <summary>The buttons a presented window shows at its bottom.</summary>
    public enum WindowBottomButtons
    {
        None,
        OkCancel,
        CloseOnly,

        /// <summary>One OK button (it runs the view model's OK).</summary>
        Ok,
        OK = Ok,

        /// <summary>One Cancel button.</summary>
        Cancel,

        /// <summary>OK and Cancel, under the name the scenario dialogs read.</summary>
        Standard = OkCancel
    }
}
