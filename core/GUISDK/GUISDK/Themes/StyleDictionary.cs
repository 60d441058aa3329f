using System.Windows.Media;

namespace GUISDK.Themes
{
    /// <summary>
    /// The theme's brushes that code picks by name.
    /// </summary>
    public static class StyleDictionary
    {
        /// <summary>The opacity of the dark backings under an overlay's labels.</summary>
        public const double ComponentOpacity = 0.5;

        public static Brush BlueBrush { get; } = Frozen(Color.FromRgb(0x1E, 0x88, 0xE5));

        public static SolidColorBrush OrangeBrush { get; } = Frozen(Color.FromRgb(0xFB, 0x8C, 0x00));

        public static SolidColorBrush WhiteBrush { get; } = Frozen(Colors.White);

        public static Brush BlueBrushForMouseOver { get; } = Frozen(Color.FromRgb(0x42, 0xA5, 0xF5));

        public static Brush DarkBlueBrush { get; } = Frozen(Color.FromRgb(0x15, 0x65, 0xC0));

        public static Brush LightBlueBrush { get; } = Frozen(Color.FromRgb(0xE3, 0xF2, 0xFD));

        public static Brush LightBrush { get; } = Frozen(Color.FromRgb(0xE0, 0xE0, 0xE0));

        public static Brush DisabledGrayBrush { get; } = Frozen(Color.FromRgb(0xBD, 0xBD, 0xBD));

        public static Brush MainGrayBackgroundBrush { get; } = Frozen(Color.FromRgb(0xF5, 0xF5, 0xF5));

        /// <summary>The check boxes of the configurator's sign-in: the theme's font, blue when checked.</summary>
        public static System.Windows.Style CheckBoxStyleForConfigurator { get; } = CreateCheckBoxStyle();

        /// <summary>
        /// The font of the theme's ordinary text.
        /// </summary>
        public static FontFamily RegularFontFamily { get; } = new FontFamily("Segoe UI");

        /// <summary>Medium-size dark text in the regular font.</summary>
        public static System.Windows.Style DarkMediumTextBlockStyle { get; } = CreateTextBlockStyle(14, Colors.Black);

        public static Brush DarkGrayBrush { get; } = Frozen(Color.FromRgb(0x61, 0x61, 0x61));

        public static Brush GrayBrush { get; } = Frozen(Color.FromRgb(0x9E, 0x9E, 0x9E));

        public static Brush LightGrayBrush { get; } = Frozen(Color.FromRgb(0xBD, 0xBD, 0xBD));

        public static Brush YellowBrush { get; } = Frozen(Color.FromRgb(0xFD, 0xD8, 0x35));

        /// <summary>The height of the configurator's one-line controls (text boxes, lists).</summary>
        public static double ConfiguratorComponentsHeight { get; } = 30;

        /// <summary>Ordinary text.</summary>
        public static System.Windows.Style MainTextBlockStyle { get; } = CreateTextBlockStyle(13, Colors.Black);

        /// <summary>Body text of a settings group.</summary>
        public static System.Windows.Style BodyTextTextBlockStyle { get; } = CreateTextBlockStyle(13, Color.FromRgb(0x42, 0x42, 0x42));

        /// <summary>The title above a field.</summary>
        public static System.Windows.Style TitleOfFieldTextBlockStyle { get; } = CreateTextBlockStyle(12, Color.FromRgb(0x61, 0x61, 0x61));

        /// <summary>A hint beside a field.</summary>
        public static System.Windows.Style HintTextBlockStyle { get; } = CreateTextBlockStyle(12, Color.FromRgb(0x9E, 0x9E, 0x9E));

        /// <summary>The style of a text block that tells of an error: red text.</summary>
        public static System.Windows.Style ErrorTextBlockStyle { get; } = CreateTextBlockStyle(12, Colors.Red);

        public static System.Windows.Style ComboboxStyle { get; } = CreateControlStyle(typeof(System.Windows.Controls.ComboBox));

        public static System.Windows.Style TextBoxStyle { get; } = CreateControlStyle(typeof(System.Windows.Controls.TextBox));

        /// <summary>A blue button with an image.</summary>
        public static System.Windows.Style BlueButtonImageStyle { get; } = CreateControlStyle(typeof(System.Windows.Controls.Button), BlueBrush);

        /// <summary>The dark context menu of the plans and trees.</summary>
        public static System.Windows.Style DarkContextMenuStyle { get; } = CreateControlStyle(typeof(System.Windows.Controls.ContextMenu), DarkGrayBrush);

        public static System.Windows.Style LightContextMenuStyle { get; } = CreateControlStyle(typeof(System.Windows.Controls.ContextMenu), WhiteBrush);

        public static double Configurator14FontSize { get; } = 14;

        public static System.Windows.Style SmallBodyTextTextBlockStyle { get; } = CreateTextBlockStyle(12, Color.FromRgb(0x42, 0x42, 0x42));

        private static System.Windows.Style CreateControlStyle(System.Type controlType, Brush background = null)
        {
            var style = new System.Windows.Style(controlType);
            style.Setters.Add(new System.Windows.Setter(System.Windows.Controls.Control.FontFamilyProperty, RegularFontFamily));
            if (background != null)
            {
                style.Setters.Add(new System.Windows.Setter(System.Windows.Controls.Control.BackgroundProperty, background));
            }
            style.Seal();
            return style;
        }

        private static System.Windows.Style CreateTextBlockStyle(double fontSize, Color color)
        {
            var style = new System.Windows.Style(typeof(System.Windows.Controls.TextBlock));
            style.Setters.Add(new System.Windows.Setter(System.Windows.Controls.TextBlock.FontFamilyProperty, RegularFontFamily));
            style.Setters.Add(new System.Windows.Setter(System.Windows.Controls.TextBlock.FontSizeProperty, fontSize));
            style.Setters.Add(new System.Windows.Setter(System.Windows.Controls.TextBlock.ForegroundProperty, Frozen(color)));
            style.Seal();
            return style;
        }

        private static System.Windows.Style CreateCheckBoxStyle()
        {
            var style = new System.Windows.Style(typeof(System.Windows.Controls.CheckBox));
            style.Setters.Add(new System.Windows.Setter(System.Windows.Controls.Control.FontFamilyProperty, RegularFontFamily));
            style.Setters.Add(new System.Windows.Setter(System.Windows.Controls.Control.BorderBrushProperty, BlueBrush));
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
