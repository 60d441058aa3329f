using System;

/// <summary>The per-pixel rules of the abandoned object tracker.</summary>
internal static class BlobAnalyzer
{
    /// <summary>The state of the pixel's neighbourhood (windowSize square, cut at the frame's edges) from the frame's colour classes.</summary>
    public static PixelState ComputePixelState(byte[] colorClasses, int x, int y, int width, int height, int windowSize)
    {
        var counts = new int[ColorClassifier.ClassCount];
        int radius = windowSize / 2, cells = 0, brightness = 0, pairs = 0, edges = 0;
        for (int row = Math.Max(0, y - radius); row <= Math.Min(height - 1, y + radius); row++)
        {
            for (int column = Math.Max(0, x - radius); column <= Math.Min(width - 1, x + radius); column++)
            {
                byte colorClass = colorClasses[row * width + column];
                counts[colorClass]++;
                cells++;
                brightness += ColorClassifier.Brightness(colorClass);
                if (column > x - radius && column > 0)
                {
                    pairs++;
                    edges += colorClass != colorClasses[row * width + column - 1] ? 1 : 0;
                }
                if (row > y - radius && row > 0)
                {
                    pairs++;
                    edges += colorClass != colorClasses[(row - 1) * width + column] ? 1 : 0;
                }
            }
        }
        int dominant = 0;
        for (int colorClass = 1; colorClass < counts.Length; colorClass++)
        {
            if (counts[colorClass] > counts[dominant])
            {
                dominant = colorClass;
            }
        }
        return new PixelState
        {
            Descriptor = (byte)dominant,
            Intensity = brightness / (double)cells,
            Contrast = 1 - counts[dominant] / (double)cells,
            Edge = pairs == 0 ? 0 : edges / (double)pairs,
        };
    }

    /// <summary>The neighbourhood is of one colour (within the tolerance): a plain place, where nothing is looked for.</summary>
    public static bool MatchesColor(PixelState state, double colorTolerance)
    {
        return state.Contrast <= colorTolerance && state.Edge <= colorTolerance;
    }

    /// <summary>
    /// The pixel shows something left there: it looked the same in each of the last baseFrames frames
    /// (the detection time), not so in the oldest frame kept (before it), and like none of the key frames
    /// (the scene long before). recentFrames[0] is the newest frame; index is the pixel's place in a
    /// frame of the given width.
    /// </summary>
    public static bool IsAbandonedPixel(PixelState state, PixelState[][] recentFrames, PixelState[][] keyFrames, int baseFrames,
        double intensityTolerance, double contrastTolerance, double edgeTolerance, int width, int index)
    {
        for (int frame = 1; frame < baseFrames && frame < recentFrames.Length; frame++)
        {
            if (!IsSame(state, recentFrames[frame][index], intensityTolerance, contrastTolerance, edgeTolerance))
            {
                return false;
            }
        }
        if (recentFrames.Length <= baseFrames || IsSame(state, recentFrames[recentFrames.Length - 1][index], intensityTolerance, contrastTolerance, edgeTolerance))
        {
            return false;
        }
        foreach (PixelState[] keyFrame in keyFrames)
        {
            if (IsSame(state, keyFrame[index], intensityTolerance, contrastTolerance, edgeTolerance))
            {
                return false;
            }
        }
        return true;
    }

    private static bool IsSame(PixelState state, PixelState other, double intensityTolerance, double contrastTolerance, double edgeTolerance)
    {
        return state.Descriptor == other.Descriptor && Math.Abs(state.Intensity - other.Intensity) <= intensityTolerance
               && Math.Abs(state.Contrast - other.Contrast) <= contrastTolerance && Math.Abs(state.Edge - other.Edge) <= edgeTolerance;
    }
}
