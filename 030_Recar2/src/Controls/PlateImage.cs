using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Recar2.Controls
{
    /// <summary>Draws a plate: its number on a white plate with a black rim, and the stencil's id under it.</summary>
    public sealed class PlateImage : IDisposable
    {
        public string StencilId { get; set; }

        public string Number { get; set; }

        public Color BackColor { get; set; } = Color.Transparent;

        /// <summary>0 (invisible) to 1 (opaque).</summary>
        public float Opacity { get; set; } = 1f;

        public void Paint(Graphics graphics, Rectangle bounds)
        {
            var alpha = (int)(Math.Max(0f, Math.Min(1f, Opacity)) * 255);
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (var back = new SolidBrush(BackColor))
                graphics.FillRectangle(back, bounds);
            var plate = Rectangle.Inflate(bounds, -bounds.Width / 20, -bounds.Height / 5);
            using (var white = new SolidBrush(Color.FromArgb(alpha, Color.White)))
            using (var black = new SolidBrush(Color.FromArgb(alpha, Color.Black)))
            using (var rim = new Pen(Color.FromArgb(alpha, Color.Black), Math.Max(2, bounds.Height / 40)))
            using (var font = new Font(FontFamily.GenericSansSerif, Math.Max(6, plate.Height * 0.5f), FontStyle.Bold, GraphicsUnit.Pixel))
            using (var small = new Font(FontFamily.GenericSansSerif, Math.Max(6, bounds.Height * 0.08f), GraphicsUnit.Pixel))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                graphics.FillRectangle(white, plate);
                graphics.DrawRectangle(rim, plate);
                graphics.DrawString(Number ?? string.Empty, font, black, plate, format);
                graphics.DrawString(StencilId ?? string.Empty, small, black,
                    new RectangleF(bounds.X, plate.Bottom, bounds.Width, bounds.Bottom - plate.Bottom), format);
            }
        }

        public void Dispose()
        {
        }
    }
}
