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

        /// <summary>The colour of Serialize's bytes (three floats: R, G, B).</summary>
        public static ObjectColor Create(byte[] data)
        {
            return new ObjectColor(BitConverter.ToSingle(data, 0), BitConverter.ToSingle(data, 4), BitConverter.ToSingle(data, 8));
        }

        public byte[] Serialize()
        {
            var data = new byte[12];
            BitConverter.GetBytes(R).CopyTo(data, 0);
            BitConverter.GetBytes(G).CopyTo(data, 4);
            BitConverter.GetBytes(B).CopyTo(data, 8);
            return data;
        }
    }
}
