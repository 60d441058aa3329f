using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GUISDK.Controls
{
    /// <summary>
    /// The large button of the tool bars, drawn with a vector icon.
    /// </summary>
    public class BigButtonWithImage : Button
    {
        public static readonly DependencyProperty PathImageProperty = DependencyProperty.Register(
            nameof(PathImage), typeof(Geometry), typeof(BigButtonWithImage), new PropertyMetadata(null));

        /// <summary>The icon the button shows.</summary>
        public Geometry PathImage
        {
            get { return (Geometry)GetValue(PathImageProperty); }
            set { SetValue(PathImageProperty, value); }
        }
    }
}
