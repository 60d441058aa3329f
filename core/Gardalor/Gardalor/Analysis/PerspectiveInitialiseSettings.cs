using System;

namespace Gardalor.Analysis
{
    /// <summary>
    /// A channel's perspective: the height an object has at two points of the frame (all values in
    /// parts of the frame), from which its height anywhere else follows.
    /// </summary>
    [Serializable]
    public class PerspectiveInitialiseSettings
    {
        public double X1 { get; set; }

        public double Y1 { get; set; }

        public double H1 { get; set; }

        public double X2 { get; set; }

        public double Y2 { get; set; }

        public double H2 { get; set; }
    }
}
