namespace Gardalor.Analysis
{
    /// <summary>
    /// A decoded frame of the channel handed to a plug-in's settings dialog: width by height pixels,
    /// stride bytes per row from offset, bpp bits per pixel.
    /// </summary>
    public delegate void OnFrameReceivedHandler(int width, int height, int offset, int stride, byte[] pixels, int bpp);
}
