namespace Analysis.Bricks
{
    /// <summary>
    /// One frame for a background model, with the region it belongs to (0 for the whole frame).
    /// </summary>
    public class SafeBackgroundData
    {
        public SafeBackgroundData(SafeImage image, int regionId)
        {
            Image = image;
            RegionId = regionId;
        }

        public SafeImage Image { get; }

        public int RegionId { get; }
    }
}
