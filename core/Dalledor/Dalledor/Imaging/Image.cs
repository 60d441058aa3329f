using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Dalledor.Imaging
{
    /// <summary>A control showing a picture, scaled as SizeMode says, with text lines over it.</summary>
    public class Image : Control
    {
        private Bitmap _bitmap;

        public Image()
        {
            BackColor = Color.Black;
        }

        public ImageSizeMode SizeMode { get; set; } = ImageSizeMode.Scale | ImageSizeMode.Retain;

        public bool DoubleBuffer
        {
            get => DoubleBuffered;
            set => DoubleBuffered = value;
        }

        /// <summary>The lines written over the picture, top left.</summary>
        public IList<string> OverlayLines { get; } = new List<string>();

        public Color OverlayColor { get; set; } = Color.Yellow;

        /// <summary>Shows a picture (the control keeps it); may be called from any thread.</summary>
        public void SetBitmap(Bitmap bitmap)
        {
            var old = _bitmap;
            _bitmap = bitmap;
            old?.Dispose();
            if (IsHandleCreated)
                BeginInvoke(new Action(Invalidate));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var bitmap = _bitmap;
            if (bitmap != null)
                e.Graphics.DrawImage(bitmap, Target(bitmap.Size));
            using (var brush = new SolidBrush(OverlayColor))
            {
                var y = 2f;
                foreach (var line in OverlayLines)
                {
                    e.Graphics.DrawString(line, Font, brush, 2, y);
                    y += Font.GetHeight(e.Graphics);
                }
            }
        }

        private Rectangle Target(Size size)
        {
            if ((SizeMode & ImageSizeMode.Scale) == 0)
                return new Rectangle(Point.Empty, size);
            if ((SizeMode & ImageSizeMode.Retain) == 0)
                return ClientRectangle;
            var scale = Math.Min((double)ClientSize.Width / size.Width, (double)ClientSize.Height / size.Height);
            var width = (int)(size.Width * scale);
            var height = (int)(size.Height * scale);
            return new Rectangle((ClientSize.Width - width) / 2, (ClientSize.Height - height) / 2, width, height);
        }
    }
}
