/// <summary>
/// Contract measuring distance between image objects and patterns, testing similarity with an
/// optional pattern update through ref, and reporting bounds and threshold.
/// </summary>
public interface ISimilarityMeasure
{
    double CalculateDistance(ImageObject obj, ObjectPattern pattern);
    bool IsSimilar(ObjectDescriptor descriptor, ImageObject obj, ref ObjectPattern pattern, bool update);
    void GetSimilarityBounds(out double min, out double max, out double threshold);
};
