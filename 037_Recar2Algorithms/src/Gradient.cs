/*
 * Computes the absolute horizontal Sobel response of a byte Matrix into a caller-supplied short
 * buffer that is laid out like the matrix, row after row. Each interior pixel gets the right
 * column minus the left column of its 3x3 neighbourhood, weighted 1, 2, 1 from top to bottom, so
 * strong values mark vertical edges. The first and last rows and columns are never written and
 * keep whatever the buffer held. The masked overload also leaves unmasked interior pixels
 * untouched. Three line pointers slide down one line per outer iteration.
 */
using Dalledor;
using Dalledor.Verify;
using Recar2.Algorithms.Primitives;

namespace Recar2.Algorithms
{
    // По сути фильтр Собеля.
    // применяется для поиска вертикальных границ

    /// <summary>
    /// Вычисление градиента.
    /// </summary>
    public static class Gradient
    {
        public static unsafe void Horizontal(Matrix matrix, short[] gradient)
        {
            Argument.IsNotNull(matrix, "matrix");
            Argument.IsNotNull(gradient, "gradient");
            // The buffer may be longer than the matrix; only indices below Width*Height are
            // written.
            Argument.IsTrue(gradient.Length >= matrix.Data.Length, "gradient", "Gradient buffer is too small.");

            int width = matrix.Width;
            int height = matrix.Height;

            byte[] matrixData = matrix.Data;
            if (matrixData.Length == 0)
            {
                return;
            }

            // A one-pixel matrix has no neighbours, so its value is copied unchanged.
            if(matrixData.Length == 1)
            {
                gradient[0] = matrixData[0];
                return;
            }

            fixed (byte* source = matrixData)
            {
                byte* sourceCurrentLine = source;
                byte* sourceNextLine = sourceCurrentLine + width;
                byte* sourceNextNextLine = sourceNextLine + width;

                // Output starts at row 1, which is the centre row of the first three-line window.
                int dstIndex = width;

                // The window's top line stops at row height-3 so the third line stays inside the
                // data. For height 5 the loop handles centre rows 1 to 3.
                byte* sourceEnd = sourceCurrentLine + (width * (height - 2));

                while (sourceCurrentLine < sourceEnd)
                {
                    byte* current = sourceCurrentLine;
                    byte* next = sourceNextLine;
                    byte* nextNext = sourceNextNextLine;

                    // Skips column 0, which has no left neighbour. current still points at column
                    // 0, so the centre being written is column 1.
                    dstIndex += 1;

                    // The inner loop runs width-2 times, once per interior column.
                    byte* xEnd = current + width - 2;

                    while (current < xEnd)
                    {
                        // [x-1][y-1]                    [x]   [y - 1]                   [x+1][y-1] 
                        // [x-1][y]                      [x]   [y]                       [x+1][y]
                        // [x-1][y+1]                    [x]   [x+1]                     [x+1][y+1]

                        // -1   0   1 
                        // -2   0   2
                        // -1   0   1

                        int val = -*current + -1 * (*next << 1) + -*nextNext + current[2] + (next[2] << 1) + nextNext[2];

                        // current[2] is two columns right of current, which is the centre's right
                        // neighbour. Example: a left column of 10,10,10 and a right column of
                        // 40,40,40 give -(10+20+10)+(40+80+40)=120. Dropping the sign makes edges
                        // in both directions score positive, and the result stays within 0..1020,
                        // so the short cast cannot overflow.
                        if (val < 0)
                        {
                            val = -val;
                        }

                        gradient[dstIndex] = (short)val;

                        dstIndex++;
                        current++;
                        next++;
                        nextNext++;
                    }

                    // Skips the last column, leaving dstIndex at column 0 of the next row.
                    dstIndex += 1;

                    // Moves the window down by one line.
                    sourceCurrentLine = sourceNextLine;
                    sourceNextLine = sourceNextNextLine;
                    sourceNextNextLine += width;
                }
            }
        }

        public static unsafe void Horizontal(Matrix matrix, BinaryMatrix mask, short[] gradient)
        {
            Argument.IsNotNull(matrix, "matrix");
            Argument.IsNotNull(mask, "mask");
            // The mask must have exactly as many cells as the matrix so that one running index
            // serves both.
            Argument.IsTrue(mask.Data.Length == matrix.Data.Length, "mask");
            Argument.IsNotNull(gradient, "gradient");
            Argument.IsTrue(gradient.Length >= matrix.Data.Length, "gradient", "Gradient buffer is too small.");

            // Горизонтальная
            int width = matrix.Width;
            int height = matrix.Height;

            byte[] matrixData = matrix.Data;
            bool[] maskData = mask.Data;

            if(matrixData.Length == 0)
            {
                return;
            }

            if(matrixData.Length == 1)
            {
                gradient[0] = matrixData[0];
                return;
            }

            fixed (byte* source = matrixData)
            fixed (bool* mask1 = maskData)
            {
                byte* sourceCurrentLine = source;
                byte* sourceNextLine = sourceCurrentLine + width;
                byte* sourceNextNextLine = sourceNextLine + width;

                // maskcur starts at row 1 and advances in step with dstIndex, so it always reads
                // the mask cell of the pixel being written.
                bool* maskcur = mask1 + width;
                int dstIndex = width;

                byte* sourceEnd = sourceCurrentLine + (width * (height - 2));

                while (sourceCurrentLine < sourceEnd)
                {
                    byte* current = sourceCurrentLine;
                    byte* next = sourceNextLine;
                    byte* nextNext = sourceNextNextLine;

                    dstIndex += 1;

                    maskcur++;

                    byte* xEnd = current + width - 2;

                    while (current < xEnd)
                    {
                        // [x-1][y-1]                    [x]   [y - 1]                   [x+1][y-1] 
                        // [x-1][y]                      [x]   [y]                       [x+1][y]
                        // [x-1][y+1]                    [x]   [x+1]                     [x+1][y+1]

                        // -1   0   1 
                        // -2   0   2
                        // -1   0   1

                        if (*maskcur)
                        {
                            // Only masked centre pixels are computed and stored; unmasked interior
                            // positions keep their previous buffer contents.
                            int val = -*current + -1 * (*next << 1) + -*nextNext + current[2] + (next[2] << 1) + nextNext[2];

                            if (val < 0)
                            {
                                val = -val;
                            }

                            gradient[dstIndex] = (short)val;
                        }

                        maskcur++;
                        dstIndex++;
                        current++;
                        next++;
                        nextNext++;
                    }

                    dstIndex += 1;


                    maskcur++;

                    sourceCurrentLine = sourceNextLine;
                    sourceNextLine = sourceNextNextLine;
                    sourceNextNextLine += width;
                }


            }
        }
    }
}
