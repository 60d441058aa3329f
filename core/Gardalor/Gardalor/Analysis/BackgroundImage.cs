namespace Gardalor.Analysis
{
    /// <summary>
    /// The channel's background (the scene without moving objects) as the server keeps it.
    /// </summary>
    public class BackgroundImage
    {
        public BackgroundImage(ImageData background)
        {
            Background = background;
        }

        public ImageData Background { get; }
    }
}
