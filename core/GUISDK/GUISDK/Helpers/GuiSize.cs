using System.Windows;

namespace GUISDK.Helpers
{
    /// <summary>Sizes of windows that fit the screen.</summary>
    public static class GuiSize
    {
        /// <summary>The widest a window may be: the width of the primary screen's work area.</summary>
        public static double GetMaxWidthForWindow()
        {
            return SystemParameters.WorkArea.Width;
        }
    }
}
