using System.Windows.Media;

namespace GUISDK.Themes
{
    /// <summary>
    /// The theme's brushes that code picks by name.
    /// </summary>
    public static class StyleDictionary
    {
        public static Brush BlueBrush { get; } = Frozen(Color.FromRgb(0x1E, 0x88, 0xE5));

        public static SolidColorBrush OrangeBrush { get; } = Frozen(Color.FromRgb(0xFB, 0x8C, 0x00));

        public static SolidColorBrush WhiteBrush { get; } = Frozen(Colors.White);

        /// <summary>
        /// The font of the theme's ordinary text.
        /// </summary>
        public static FontFamily RegularFontFamily { get; } = new FontFamily("Segoe UI");

        /// <summary>Medium-size dark text in the regular font.</summary>
        public static System.Windows.Style DarkMediumTextBlockStyle { get; } = CreateTextBlockStyle(14, Colors.Black);

        private static System.Windows.Style CreateTextBlockStyle(double fontSize, Color color)
        {
            var style = new System.Windows.Style(typeof(System.Windows.Controls.TextBlock));
            style.Setters.Add(new System.Windows.Setter(System.Windows.Controls.TextBlock.FontFamilyProperty, RegularFontFamily));
            style.Setters.Add(new System.Windows.Setter(System.Windows.Controls.TextBlock.FontSizeProperty, fontSize));
            style.Setters.Add(new System.Windows.Setter(System.Windows.Controls.TextBlock.ForegroundProperty, Frozen(color)));
            style.Seal();
            return style;
        }

        private static SolidColorBrush Frozen(Color color)
        {
            var brush = new SolidColorBrush(color);
            brush.Freeze();
            return brush;
        }
    }
}
