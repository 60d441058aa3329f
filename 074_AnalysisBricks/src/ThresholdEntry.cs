namespace Analysis.Bricks
{
    public class ThresholdEntry
    {
        /// <summary>
        /// 0..1: the higher, the smaller the difference from the background that counts as foreground.
        /// </summary>
        public float Sensitivity { get; set; }

        public HistogramSettings Histogram { get; set; }
    }
}
