using System.Windows.Media;

namespace FaceRecognition.Client.Common
{
    /// <summary>A group's colour kept as one ARGB int (alpha in the top byte) and back.</summary>
    internal static class BrushColorIntConverterHelper
    {
        public static Color GetColorFromInt(this int color)
        {
            return Color.FromArgb((byte)(color >> 24), (byte)((color >> 16) & 0xFF), (byte)((color >> 8) & 0xFF), (byte)(color & 0xFF));
        }

        public static int GetIntFromColor(Color color)
        {
            return (color.A << 24) | (color.R << 16) | (color.G << 8) | color.B;
        }
    }
}
