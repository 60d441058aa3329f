using System.Windows;
using System.Windows.Media;

namespace Gardalor.GUI.Design
{
    public static class DesignIndependenceHelper
    {
        /// <summary>
        /// Makes the program's windows look the same whatever the screen's scale: their layout is
        /// rounded to whole device pixels and their text laid out for the display.
        /// </summary>
        public static void InitializeDesignIndependenceSystem()
        {
            FrameworkElement.UseLayoutRoundingProperty.OverrideMetadata(typeof(Window), new FrameworkPropertyMetadata(true));
            TextOptions.TextFormattingModeProperty.OverrideMetadata(typeof(Window),
                new FrameworkPropertyMetadata(TextFormattingMode.Display, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.Inherits));
        }
    }
}
