using System;
using Gardalor.Analysis;

namespace Gardalor.Tools
{
    /// <summary>Euclidean distances between embeddings and between colours (in 0..255 steps).</summary>
    public static class Calculator
    {
        /// <summary>The distance over the common length of the two embeddings.</summary>
        public static float Distance(float[] first, float[] second)
        {
            double sum = 0;
            for (int i = 0; i < Math.Min(first.Length, second.Length); i++)
            {
                double d = first[i] - second[i];
                sum += d * d;
            }
            return (float)Math.Sqrt(sum);
        }

        public static float Distance(ObjectColor first, ObjectColor second)
        {
            double r = (first.R - second.R) * 255.0, g = (first.G - second.G) * 255.0, b = (first.B - second.B) * 255.0;
            return (float)Math.Sqrt(r * r + g * g + b * b);
        }
    }
}
