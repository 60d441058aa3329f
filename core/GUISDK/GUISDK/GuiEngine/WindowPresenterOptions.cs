namespace GUISDK.GuiEngine
{
    /// <summary>How a view model is presented in a window.</summary>
    public class WindowPresenterOptions
    {
        public WindowPresenterOptions(bool isResizable = false, WindowBottomButtons bottomButtons = WindowBottomButtons.OkCancel,
            WindowPresenterColorScheme colorScheme = WindowPresenterColorScheme.OnWhite, bool isModal = true)
        {
            IsResizable = isResizable;
            BottomButtons = bottomButtons;
            ColorScheme = colorScheme;
            IsModal = isModal;
        }

        public bool IsResizable { get; }

        public WindowBottomButtons BottomButtons { get; }

        public WindowPresenterColorScheme ColorScheme { get; }

        public bool IsModal { get; }
    }
}
