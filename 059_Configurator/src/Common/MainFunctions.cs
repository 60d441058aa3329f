using System;

namespace Configurator.Common
{
    internal static class MainFunctions
    {
        /// <summary>
        /// The aspect ratio as width:height in the smallest whole numbers (height up to maxHeight) that come
        /// nearest to it: 1920 / 1080 gives 16:9.
        /// </summary>
        public static void GetAspectRatio(double ratio, int maxHeight, out double width, out double height)
        {
            width = Math.Round(ratio);
            height = 1;
            double bestError = Math.Abs(width - ratio);
            for (int candidateHeight = 2; candidateHeight <= maxHeight && bestError > 1e-9; candidateHeight++)
            {
                double candidateWidth = Math.Round(ratio * candidateHeight);
                double error = Math.Abs(candidateWidth / candidateHeight - ratio);
                if (error < bestError - 1e-12)
                {
                    bestError = error;
                    width = candidateWidth;
                    height = candidateHeight;
                }
            }
        }
    }
}
