using System.Drawing;

namespace Gardalor.ScheduledReports
{
    /// <summary>
    /// Draws the image of one chart of a scheduled report.
    /// </summary>
    public static class ChartImageRenderer
    {
        /// <summary>A bitmap of the chart's size filled with its back colour.</summary>
        public static Bitmap GetBitmap(int width, int height, Color backColor)
        {
            var bitmap = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(backColor);
            }
            return bitmap;
        }
    }
}
