namespace Analysis.Bricks
{
    public class ThresholdConfig
    {
        /// <summary>
        /// The smallest brightness difference (0..255) that can count as foreground.
        /// </summary>
        public int ImageResolution { get; set; }

        public ThresholdEntry Entry { get; set; }
    }
}
