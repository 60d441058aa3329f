using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.Analysis;
public interface IObjectExtractor : IDisposable
{
    void Process(_ItztaTeVWTa4t5rF4uRDjAqRxJA item);
    /// <summary>
    /// The out image is produced alongside the returned object list.
    /// </summary>
    List<_o62a5Uhw3V2MCH6KjzD7xcaMEn0> ExtractObjects(ImageData image, MotionMap motionMap, out ImageData objectsImage);
}
