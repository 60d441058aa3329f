/*
 * Disposable contract that takes learned clusters, then extracts classified objects from an image
 * and motion map, also returning an objects image.
 */
using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.Analysis;
public interface IObjectExtractor : IDisposable
{
    void Process(LearnedClustersItem item);
    List<ClassifiedObject> ExtractObjects(ImageData image, MotionMap motionMap, out ImageData objectsImage);
}
