using System.Windows.Media;

namespace FaceRecognition.Client.Common
{
    /// <summary>A colour written as "#RRGGBB" (or "#AARRGGBB") as a brush.</summary>
    internal static class ColorStringToBrushConverter
    {
        public static SolidColorBrush Convert(string color)
        {
            return new SolidColorBrush((Color)ColorConverter.ConvertFromString(color));
        }
    }
}
