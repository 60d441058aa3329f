using System.Windows;
using System.Windows.Controls;

namespace GUISDK.Controls
{
    /// <summary>
    /// A small "?" button that shows its help text as a tool tip.
    /// </summary>
    public class HelpButton : Button
    {
        public static readonly DependencyProperty HelpTextProperty = DependencyProperty.Register(
            nameof(HelpText), typeof(string), typeof(HelpButton),
            new PropertyMetadata(null, (d, e) => ((HelpButton)d).ToolTip = e.NewValue));

        public HelpButton()
        {
            Content = "?";
        }

        /// <summary>The text the button explains.</summary>
        public string HelpText
        {
            get { return (string)GetValue(HelpTextProperty); }
            set { SetValue(HelpTextProperty, value); }
        }
    }
}
