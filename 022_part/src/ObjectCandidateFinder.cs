using System;
using System.Collections.Generic;
using System.Drawing;

/// <summary>
/// Joins the marked pixels of a mask (non-zero) that touch, sides or corners, into groups and gives
/// the box of each group whose width and height lie between the smallest and largest object's (given in
/// fractions of the frame).
/// </summary>
internal static class ObjectCandidateFinder
{
    public static IEnumerable<ObjectCandidate> FindCandidates(int[] mask, int width, int height, System.Windows.Rect minSize, System.Windows.Rect maxSize)
    {
        var seen = new bool[mask.Length];
        var pending = new Stack<int>();
        for (int start = 0; start < mask.Length; start++)
        {
            if (mask[start] == 0 || seen[start])
            {
                continue;
            }
            int left = width, top = height, right = -1, bottom = -1;
            seen[start] = true;
            pending.Push(start);
            while (pending.Count > 0)
            {
                int pixel = pending.Pop();
                int x = pixel % width, y = pixel / width;
                left = Math.Min(left, x);
                right = Math.Max(right, x);
                top = Math.Min(top, y);
                bottom = Math.Max(bottom, y);
                for (int dy = -1; dy <= 1; dy++)
                {
                    for (int dx = -1; dx <= 1; dx++)
                    {
                        int nx = x + dx, ny = y + dy;
                        if (nx >= 0 && nx < width && ny >= 0 && ny < height && mask[ny * width + nx] != 0 && !seen[ny * width + nx])
                        {
                            seen[ny * width + nx] = true;
                            pending.Push(ny * width + nx);
                        }
                    }
                }
            }
            int boxWidth = right - left + 1, boxHeight = bottom - top + 1;
            if (boxWidth >= minSize.Width * width && boxHeight >= minSize.Height * height
                && boxWidth <= maxSize.Width * width && boxHeight <= maxSize.Height * height)
            {
                yield return new ObjectCandidate(new Point(left, top), new Size(boxWidth, boxHeight));
            }
        }
    }
}
