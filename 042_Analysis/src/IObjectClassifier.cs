/*
 * Contract for classifiers over an image buffer: Prepare receives the buffer, ClassifyObjects
 * returns classified objects, and SelectBestCluster picks an index among candidates against a
 * threshold, reporting its score through an out parameter.
 */
using System.Collections.Generic;

public interface IObjectClassifier
{
    double GetMinObjectHeight();

    void Prepare(IImageBuffer buffer);
    List<ClassifiedObject> ClassifyObjects(IImageBuffer buffer, int width, int height);
    int SelectBestCluster(IImageBuffer buffer, int width, int height, double threshold, out double score, List<ImageObject> candidates);
};
