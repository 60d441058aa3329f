using System;
using System.Drawing;

namespace Recar2.Algorithms
{
    /// <summary>The caption written on decision frames: the time and the channel's name.</summary>
    public static class Utils
    {
        /// <summary>Whether the frames of decisions get the caption.</summary>
        public static bool ShowDateWithCam { get; set; }

        /// <summary>The caption's height for an image of this width (a thirtieth of it, at least 10 pixels).</summary>
        public static int GetHeight(int imageWidth) => Math.Max(10, imageWidth / 30);

        /// <summary>The width of one caption character for an image of this width.</summary>
        public static double GetSimSizeOnImage(int imageWidth) => GetHeight(imageWidth) * 0.6;

        public static void AddMetaDataToImage(Bitmap bitmap, string text, int imageWidth)
        {
            using (var graphics = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericMonospace, GetHeight(imageWidth) * 0.75f, GraphicsUnit.Pixel))
            {
                graphics.FillRectangle(Brushes.Black, 0, 0, bitmap.Width, bitmap.Height);
                graphics.DrawString(text, font, Brushes.White, 0, 0);
            }
        }
    }
}
