public interface ISimilarityMeasure
{
    double CalculateDistance(_M5va6Y6XywopdJXMnuLFuXQ84nX obj, _o0eEEBh6ri1ePaa6v0OPrDXoVEh pattern);
    /// <summary>
    /// The pattern is passed by ref together with the update flag.
    /// </summary>
    bool IsSimilar(_ZgCrJNpoa0tEILRMZk3VLIZokef descriptor, _M5va6Y6XywopdJXMnuLFuXQ84nX obj, ref _o0eEEBh6ri1ePaa6v0OPrDXoVEh pattern, bool update);
    /// <summary>
    /// All three bounds are returned together through out parameters.
    /// </summary>
    void GetSimilarityBounds(out double min, out double max, out double threshold);
};
