namespace Analysis.Bricks
{
    /// <summary>
    /// What a background model holds after an update: the learned background, and per pixel
    /// (index y * Width + x) 255 where the last frame differs from it, 0 elsewhere.
    /// </summary>
    public class SafeBackgroundResult
    {
        private readonly byte[] _foreground;

        public SafeBackgroundResult(SafeImage background, byte[] foreground)
        {
            Background = background;
            _foreground = foreground;
        }

        public SafeImage Background { get; }

        public byte this[int pixelIndex] => _foreground[pixelIndex];
    }
}
