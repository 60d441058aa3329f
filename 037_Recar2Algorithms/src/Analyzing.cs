/*
 * Finds the smallest and largest byte in a Matrix, either over every pixel or only where a
 * BinaryMatrix mask is true. Both overloads return 0 for min and max on an empty matrix, and the
 * masked overload also does so when no mask cell is set. Otherwise the first qualifying pixel
 * seeds both values before the remaining pixels are scanned.
 */
using Dalledor;
using Recar2.Algorithms.Primitives;
using Dalledor.Verify;
using Rectangle = Dalledor.Primitives.Rectangle;
using Point = Dalledor.Primitives.Point;

namespace Recar2.Algorithms
{
    /// <summary>
    /// Анализ матриц.
    /// </summary>
    public static class Analyzing
    {
        /// <summary>
        /// Метод ищет минимальное и максимальное значение в матрице
        /// </summary>
        /// <param name="matrix"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        public static void MinMax(Matrix matrix, out byte min, out byte max)
        {
            Argument.IsNotNull(matrix, "matrix");

            if (matrix.IsEmpty)
            {
                min = 0;
                max = 0;
                return;
            }

            byte[] data = matrix.Data;
            min = data[0];
            max = data[0];

            for (int index = 1; index < data.Length; index += 1)
            {
                byte val = data[index];

                // Because min never exceeds max, a value that lowers min cannot also raise max, so
                // the max test is skipped with continue. Example: data 5, 3, 9 gives min 3 at
                // index 1 and max 9 at index 2.
                if (min > val)
                {
                    min = val;
                    continue;
                }

                if (max < val)
                {
                    max = val;
                }
            }
        }

        /// <summary>
        /// Подбор мин и макс значения в маске.
        /// </summary>
        /// <param name="matrix">Матрица.</param>
        /// <param name="mask">Маска.</param>
        /// <param name="min">Минимум.</param>
        /// <param name="max">Максимум.</param>
        public static unsafe void MinMax(Matrix matrix, BinaryMatrix mask, out byte min, out byte max)
        {
            Argument.IsNotNull(matrix, "matrix");
            Argument.IsNotNull(mask, "mask");

            if (matrix.IsEmpty)
            {
                min = 0;
                max = 0;
                return;
            }

            // Both arrays are pinned and walked by two pointers that advance together, so each
            // step reads the mask cell with the same flat index as the pixel. The loop bound comes
            // from the matrix length alone.
            fixed (byte* matrixPtr = matrix.Data)
            fixed (bool* maskPtr = mask.Data)
            {
                byte* end = matrixPtr + matrix.Data.Length;
                byte* current = matrixPtr;
                bool* maskCurrent = maskPtr;
                // The first masked pixel seeds both values; with no masked pixels both are 0.
                while (current != end && !*maskCurrent)
                {
                    current++;
                    maskCurrent++;
                }

                if (current == end)
                {
                    min = 0;
                    max = 0;
                    return;
                }

                max = min = *current;
                current++;
                maskCurrent++;

                while (current != end)
                {
                    if (*maskCurrent)
                    {
                        byte val = *current;

                        // A single else-if is enough for the same reason as in the unmasked
                        // overload: a value below min cannot also be above max.
                        if (val < min)
                        {
                            min = val;
                        }
                        else if (val > max)
                        {
                            max = val;
                        }
                    }

                    current++;
                    maskCurrent++;
                }
            }
        }
    }
}
