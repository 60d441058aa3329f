using System.Collections.Generic;

public interface IObjectClassifier
{
    double GetMinObjectHeight();

    void Prepare(IImageBuffer buffer);
    List<_o62a5Uhw3V2MCH6KjzD7xcaMEn0> ClassifyObjects(IImageBuffer buffer, int width, int height);
    /// <summary>
    /// The score is returned through an out parameter next to the chosen cluster index.
    /// </summary>
    int SelectBestCluster(IImageBuffer buffer, int width, int height, double threshold, out double score, List<_M5va6Y6XywopdJXMnuLFuXQ84nX> candidates);
};
