/*
 * Provides pixel-level helpers on matrices: a raw byte comparison of two matrices or arrays,
 * rasterizing lines and closed outlines into a BinaryMatrix, filling a drawn polygon, finding the
 * bounding box of set pixels, and overwriting pixels that a mask leaves out. FillPolygon first
 * draws the closed outline with DrawLine, then fills between outline crossings row by row.
 * DrawPolygon draws the same outline without filling it. All drawing indexes the matrix as [x, y]
 * and relies on DrawLine's range checks for its points.
 */
using System;
using Dalledor;
using Dalledor.Verify;
using Dalledor.Primitives;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Recar2.Algorithms.Primitives;

namespace Recar2.Algorithms
{
    public static class MatrixExtensions
    {
        /// <summary>
        /// Проверяет равенство двух матриц на попиксельном уровне (одноименные пиксели должны равняться).
        /// </summary>
        /// <typeparam name="T">Тип пикселей.</typeparam>
        /// <param name="m1">1ая матрица.</param>
        /// <param name="m2">2ая матрица.</param>
        /// <returns><c>true</c>, если матрицы равны, иначе <c>false</c>.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="m1"/> равен null.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="m2"/> равен null.</exception>
        public static bool BinaryCompare<T>(this BaseMatrix<T> m1, BaseMatrix<T> m2) where T : struct
        {
            Argument.IsNotNull(m1, "m1");
            Argument.IsNotNull(m2, "m2");

            // The same instance is equal without reading any data.
            if (ReferenceEquals(m1, m2))
            {
                return true;
            }

            // Matrices with equal pixel counts but different shapes, such as 2x3 and 3x2, count as
            // unequal even when their data arrays match.
            if (m1.Width != m2.Width || m1.Height != m2.Height)
            {
                return false;
            }

            return CompareArrays(m1.Data, m2.Data);
        }

        /// <summary>
        /// Попарное сравнение массивов T.
        /// </summary>
        /// <typeparam name="T">Тип массива.</typeparam>
        /// <param name="arr1">1ый массив.</param>
        /// <param name="arr2">2ой массив.</param>
        /// <returns><see langword="true"/>, если массивы равны, иначе <see langword="false"/>.</returns>
        public static unsafe bool CompareArrays<T>(T[] arr1, T[] arr2)
        {
            // Covers both arguments being the same instance, including both being null.
            if (arr1 == arr2)
            {
                return true;
            }

            if (arr1 == null)
            {
                return arr2 == null;
            }

            if (arr2 == null)
            {
                return false;
            }

            if (arr1.Length != arr2.Length)
            {
                return false;
            }

            // Both arrays are pinned so their addresses stay fixed while raw pointers read them.
            // Each handle is freed in its own finally, so the early false returns free them too.
            var handle = GCHandle.Alloc(arr1, GCHandleType.Pinned);

            try
            {
                var handle2 = GCHandle.Alloc(arr2, GCHandleType.Pinned);

                try
                {
                    byte* hb1 = (byte*)handle.AddrOfPinnedObject().ToPointer();
                    byte* hb2 = (byte*)handle2.AddrOfPinnedObject().ToPointer();

                    // The comparison works on raw bytes: size is the element size times the count,
                    // so 10 shorts give 20 bytes. Two elements compare equal only when all of
                    // their bytes match.
                    int size = Marshal.SizeOf(typeof(T)) * arr1.Length;

                    // сравнение значащей части
                    byte* hb_end = hb1 + size - (size % 8);
                    // Compares 8 bytes at a time up to the largest multiple of 8; for 20 bytes
                    // that is 16 bytes in two steps.
                    while (hb1 != hb_end)
                    {
                        if (*(long*)hb1 != *(long*)hb2)
                        {
                            return false;
                        }

                        hb1 += 8;
                        hb2 += 8;
                    }

                    // старший хвост
                    hb_end += size % 8;
                    // The remaining 0 to 7 bytes are compared one at a time; for 20 bytes these
                    // are the last 4.
                    while (hb1 != hb_end)
                    {
                        if (*hb1++ != *hb2++)
                        {
                            return false;
                        }
                    }
                }
                finally
                {
                    handle2.Free();
                }
            }
            finally
            {
                handle.Free();
            }

            return true;
        }

        /// <summary>
        /// Отображает линию в заданную матрицу.
        /// </summary>
        /// <param name="matrix">Матрица.</param>
        /// <param name="p1">1ая точка.</param>
        /// <param name="p2">2ая точка.</param>
        /// <exception cref="ArgumentOutOfRangeException">Координаты не принадлежат матрице.</exception>
        public static void DrawLine(this BinaryMatrix matrix, Point p1, Point p2)
        {
            // Алгоритм растровой развертки линии Брэзенхема
            // http://ru.wikipedia.org/wiki/%D0%90%D0%BB%D0%B3%D0%BE%D1%80%D0%B8%D1%82%D0%BC_%D0%91%D1%80%D0%B5%D0%B7%D0%B5%D0%BD%D1%85%D1%8D%D0%B9%D0%BC%D0%B0

            Argument.IsTrue(p1.X >= 0 && p1.X < matrix.Width && p1.Y >= 0 && p1.Y < matrix.Height, "p1", "Coordinates out of range.");
            Argument.IsTrue(p2.X >= 0 && p2.X < matrix.Width && p2.Y >= 0 && p2.Y < matrix.Height, "p2", "Coordinates out of range.");

            // Both endpoints were checked to lie inside the matrix, and every pixel drawn lies
            // between them, so no write goes out of range.
            int dx = p2.X > p1.X ? p2.X - p1.X : p1.X - p2.X;
            int dy = p2.Y > p1.Y ? p2.Y - p1.Y : p1.Y - p2.Y;

            int signX = p2.X >= p1.X ? 1 : -1;
            int signY = p2.Y >= p1.Y ? 1 : -1;

            // When the line is wider than tall, x advances every step and y advances only when the
            // error term d is positive; otherwise the two roles swap. Equal dx and dy take the
            // second branch and step diagonally.
            if (dy < dx)
            {
                // Example from (0,0) to (4,2): dx=4, dy=2, d starts at 0, d1=4 and d2=-4. d goes
                // 0, 4, 0, 4, 0, and the pixels set are (0,0), (1,0), (2,1), (3,1), (4,2), ending
                // exactly at p2.
                int d = (dy << 1) - dx;
                int d1 = dy << 1;
                int d2 = (dy - dx) << 1;

                matrix[p1.X, p1.Y] = true;

                int x = p1.X + signX;
                int y = p1.Y;

                for (int i = 1; i <= dx; i++)
                {
                    if (d > 0)
                    {
                        d += d2;
                        y += signY;
                    }
                    else
                    {
                        d += d1;
                    }

                    matrix[x, y] = true;

                    x += signX;
                }
            }
            else
            {
                var d = (dx << 1) - dy;
                var d1 = dx << 1;
                var d2 = (dx - dy) << 1;

                // The start point is set before the loop, so a zero-length line marks exactly one
                // pixel.
                matrix[p1.X, p1.Y] = true;

                int x = p1.X;
                int y = p1.Y + signY;

                for (int i = 1; i <= dy; i++)
                {
                    if (d > 0)
                    {
                        d += d2;
                        x += signX;
                    }
                    else
                    {
                        d += d1;
                    }

                    matrix[x, y] = true;

                    y += signY;
                }
            }
        }

        /// <summary>
        /// Отображает многоугольник в заданную матрицу.
        /// </summary>
        /// <param name="matrix">Матрица.</param>
        /// <param name="points">Точки многоугольника.</param>
        /// <exception cref="ArgumentOutOfRangeException">Координаты не принадлежат матрице.</exception>
        public static void DrawPolygon(this BinaryMatrix matrix, params Point[] points)
        {
            // With fewer than two points nothing is drawn. Otherwise each consecutive pair is
            // joined and the last point is joined back to the first to close the outline.
            if (points.Length > 1)
            {
                Point p1 = points[0];

                for (int i = 1; i < points.Length; i++)
                {
                    Point p2 = points[i];
                    DrawLine(matrix, p1, p2);
                    p1 = p2;
                }

                DrawLine(matrix, p1, points[0]);
            }
        }

        /// <summary>
        /// Заполняет контур многоугольника.
        /// </summary>
        /// <param name="matrix">Матрица, в которую будет нарисована фигура.</param>
        /// <param name="points">Точки многоугольника.</param>
        /// <exception cref="ArgumentOutOfRangeException">Координаты не принадлежат матрице.</exception>
        public static void FillPolygon(this BinaryMatrix matrix, params Point[] points)
        {
            if (points.Length <= 1)
            {
                return;
            }

            Point p1 = points[0];

            for (int i = 1; i < points.Length; i++)
            {
                Point p2 = points[i];
                DrawLine(matrix, p1, p2);
                p1 = p2;
            }

            DrawLine(matrix, p1, points[0]);

            // Алгоритм 1-го прохода
            var tempRoom = new List<Line>();

            bool[] firstMatrixData = matrix.Data;
            // currentOffset runs over the flat data row after row, so it always equals j*Width+i.
            int currentOffset = 0;

            for (int j = 0; j < matrix.Height; j++)
            {
                // The inside state restarts on every row, so a span still open at the end of a row
                // is never filled.
                bool isInside = false;
                bool isContinue = false;
                int centerPixelIndex = 0;

                for (int i = 0; i < matrix.Width; i++)
                {
                    // A run of adjacent set pixels counts as one boundary crossing: isContinue
                    // stays true across the run, so only the run's first pixel toggles isInside.
                    // Example: a row with outline pixels at columns 2 and 6 opens a span at column
                    // 2 and closes it at column 6.
                    if (firstMatrixData[currentOffset])
                    {
                        if (!isContinue)
                        {
                            isInside = !isInside;
                            isContinue = true;

                            if (isInside)
                            {
                                centerPixelIndex = currentOffset;
                            }
                            else
                            {
                                // The span runs from the opening pixel up to, but not including,
                                // the closing pixel, which the outline has already set. In the
                                // example, offsets for columns 2 to 5 are filled.
                                tempRoom.Add(new Line(centerPixelIndex, currentOffset));
                            }
                        }
                    }
                    else
                    {
                        isContinue = false;
                    }

                    currentOffset++;
                }
            }

            // Spans are filled only after the whole scan, so newly filled pixels are never read as
            // outline crossings in later rows.
            foreach (var line in tempRoom)
            {
                for (int i = line.Begin; i < line.End; i++)
                {
                    firstMatrixData[i] = true;
                }
            }
        }

        /// <summary>
        /// Возвращает наименьший прямоугольник, содержащий в себе все единичные пикселы.
        /// </summary>
        /// <param name="matrix">Исходная маска.</param>
        /// <returns>Наименьший прямоугольник.</returns>
        public static Rectangle GetLabelingRectangle(this BinaryMatrix matrix)
        {
            Argument.IsNotNull(matrix, "matrix");

            // The bounds start inverted, with left at the last column and right at 0, so the first
            // set pixel replaces them.
            int x = matrix.Width - 1;
            int x2 = 0;
            int y = matrix.Height - 1;
            int y2 = 0;

            bool[] data = matrix.Data;
            int cur = 0;

            for (int j = 0; j < matrix.Height; j += 1)
            {
                for (int i = 0; i < matrix.Width; i += 1)
                {
                    if (data[cur])
                    {
                        if (i < x)
                        {
                            x = i;
                        }

                        if (j < y)
                        {
                            y = j;
                        }

                        if (i > x2)
                        {
                            x2 = i;
                        }

                        if (j > y2)
                        {
                            y2 = j;
                        }
                    }

                    cur += 1;
                }
            }

            // Width and height count pixels inclusively: set pixels only at columns 3 and 7 give a
            // width of 5.
            return new Rectangle(x, y, (x2 - x) + 1, (y2 - y) + 1);
        }

        /// <summary>
        /// Пометка пикселов вне маски определённым значением.
        /// </summary>
        /// <param name="matrix">Матрица.</param>
        /// <param name="mask">Маска.</param>
        /// <param name="maskedValue">Помечаемое значение.</param>
        /// <exception cref="ArgumentNullException"><paramref name="mask"/> равен null.</exception>
        /// <exception cref="ArgumentException">Размерности маски и матрицы различаются.</exception>
        public static void Markup(this Matrix matrix, BinaryMatrix mask, byte maskedValue)
        {
            Argument.IsNotNull(mask, "mask");
            // Matrix and mask must have the same width and height. Every matrix pixel whose mask
            // cell is false is overwritten, and masked pixels keep their values.
            Argument.IsTrue(matrix.Width == mask.Width && matrix.Height == mask.Height, "mask");

            byte[] matrixData = matrix.Data;
            bool[] maskData = mask.Data;

            for (int i = 0; i < maskData.Length; i += 1)
            {
                if (!maskData[i])
                {
                    matrixData[i] = maskedValue;
                }
            }
        }

        /// <summary>
        /// A half-open span [Begin, End) of flat indices into the matrix data, collected by
        /// FillPolygon.
        /// </summary>
        private struct Line
        {
            public readonly int Begin;
            public readonly int End;

            public Line(int begin, int end)
            {
                Begin = begin;
                End = end;
            }
        }
    }
}
