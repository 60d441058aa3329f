/*
 * Holds a single WriteableBitmap and copies each incoming frame's pixels into it, creating a new
 * bitmap only when the frame size changes.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace PlateRecognition.Client.Configurator.VitSettingsEditor.DirectionEditor
{
    internal class DirectionEditorModel
    {
        private WriteableBitmap _wBmp;

        public WriteableBitmap OnNewFrameCame(int width, int height, int offset, int stride, byte[] pixels, int bpp)
        {
            if (_wBmp == null || _wBmp.Width != width || _wBmp.Height != height)
            {
                _wBmp = new WriteableBitmap(width, height, 96, 96, PixelFormats.Bgr24, null);
            }
            
            // The pixels are written as Bgr24. The same instance is returned on every call with an
            // unchanged size.
            _wBmp.WritePixels(new Int32Rect(0, 0, width, height), pixels, stride, offset);
            return _wBmp;
        }
    }
}
