using System;

namespace Gardalor.Analysis
{
    /// <summary>
    /// Colour of a detected object (or of a part of it), each channel in [0; 1].
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class ObjectColor
    {
        public ObjectColor(float r, float g, float b)
        {
            R = r;
            G = g;
            B = b;
        }

        public float R { get; }

        public float G { get; }

        public float B { get; }
    }
}
