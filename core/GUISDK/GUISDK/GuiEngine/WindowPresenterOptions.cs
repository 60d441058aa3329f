namespace GUISDK.GuiEngine
{
    /// <summary>How a view model is presented in a window.</summary>
    public class WindowPresenterOptions
    {
        public WindowPresenterOptions(bool isResizable = false, WindowBottomButtons bottomButtons = WindowBottomButtons.OkCancel,
            WindowPresenterColorScheme colorScheme = WindowPresenterColorScheme.OnWhite, bool isModal = true, bool dontUseWpfLayout = false,
            bool getResultSync = false, bool needFullFocus = true, bool desiredSizeToContent = false)
        {
            GetResultSync = getResultSync;
            NeedFullFocus = needFullFocus;
            DesiredSizeToContent = desiredSizeToContent;
            DontUseWpfLayout = dontUseWpfLayout;
            IsResizable = isResizable;
            BottomButtons = bottomButtons;
            ColorScheme = colorScheme;
            IsModal = isModal;
        }

        /// <summary>The window takes the focus from the window under it.</summary>
        public bool NeedFullFocus { get; }

        /// <summary>The window takes the size of what it shows.</summary>
        public bool DesiredSizeToContent { get; }

        public bool IsResizable { get; }

        public WindowBottomButtons BottomButtons { get; }

        public WindowPresenterColorScheme ColorScheme { get; }

        public bool IsModal { get; }

        /// <summary>The window keeps the size it opens with rather than following its content's.</summary>
        public bool DontUseWpfLayout { get; }

        /// <summary>The caller reads the view model's result right after ShowOkCancel returns.</summary>
        public bool GetResultSync { get; }
    }
}
