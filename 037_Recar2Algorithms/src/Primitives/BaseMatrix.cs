/*
 * Keeps a rectangular grid of value-type elements in one flat row-major array, with Width and
 * Height describing its shape, and copies whole grids or rectangular areas between them. Derived
 * classes supply the element byte size through SizeOfT and a same-size instance through
 * CreateObjectCore, and the cloning and copying methods rely on both. Copying pins the arrays,
 * walks them with byte pointers row by row, and moves each run of bytes with Kernel32.CopyMemory.
 * Any resize replaces Data with a new zero-filled array, so element values do not survive a size
 * change.
 */
using System;
using System.Runtime.InteropServices;
using Dalledor.Verify;
using Native;
using Dalledor.Primitives;

namespace Recar2.Algorithms.Primitives
{
    /// <summary>
    /// Представляет матрицу значений элемента Т.
    /// </summary>
    /// <typeparam name="T">Тип матрицы.</typeparam>
    [Serializable]
    public abstract class BaseMatrix<T> : IMatrix where T : struct
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="BaseMatrix{T}"/>.
        /// </summary>
        protected BaseMatrix()
            : this(0, 0)
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="BaseMatrix{T}"/>.
        /// </summary>
        /// <param name="width">Ширина матрицы значений элемента Т.</param>
        /// <param name="height">Высота матрицы значений элемента Т.</param>
        /// <param name="data">Двумерный массив значений элемента Т.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="width"/> меньше 0 или <paramref name="height"/> меньше 0.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="width"/> * <paramref name="height"/> не равно длине массива <paramref name="data"/>.
        /// </exception>
        protected BaseMatrix(int width, int height, T[] data = null)
        {
            // Every constructor path goes through CreateArr, so Data, Width and Height are set
            // together before the object is used.
            CreateArr(width, height, data);
        }

        /// <summary>
        /// Holds the byte size of one element, which every copy routine multiplies element counts
        /// by. Each constructed generic type has its own copy of this static, and derived
        /// constructors assign it after the base constructor returns.
        /// </summary>
        protected static int SizeOfT;

        public void Resize(int width, int height)
        {
            // An unchanged size returns early and keeps the current contents; any other size
            // allocates a new empty array.
            if (width == Width && height == Height)
                return;
            CreateArr(width, height, null);
        }

        public void Resize(Size size)
        {
            Resize (size.Width, size.Height);
        }

        public BaseMatrix<T> Clone()
        {
            return InternalClone ();
        }

        public void Fill(T value)
        {
            for (var i = 0; i < Data.Length; i++) {
                Data[i] = value;
            }
        }

        public BaseMatrix<T> Clone(Rectangle rect)
        {
            // The rectangle must lie fully inside this matrix, since CloneArea reads rows without
            // further bounds checks.
            Argument.IsInRange(rect.X >= 0 && rect.Y >= 0 && rect.Right <= Width && rect.Bottom <= Height, nameof (rect),
                "Указанная область выходит за границы изображения.");
            Argument.IsInRange(rect.Width >= 0 && rect.Height >= 0, nameof (rect),
                "Указанная область имеет отрицательные размеры.");

            // CreateObjectCore returns an instance of the derived type at this matrix's size, and
            // Resize then gives it the rectangle's size with a new array.
            var dest = CreateObjectCore();
            dest.Resize(rect.Width, rect.Height);
            // A zero-width or zero-height rectangle skips copying and returns an empty matrix.
            if (!dest.IsEmpty)
                CloneArea(dest.Data, rect);
            return dest;
        }

        protected unsafe void CloneArea(T[] target, Rectangle rect)
        {
            // Both arrays are pinned so the garbage collector cannot move them while raw addresses
            // are in use, and each handle is released in its own finally block.
            var srcPinned = GCHandle.Alloc(Data, GCHandleType.Pinned);
            try {
                var destPinned = GCHandle.Alloc(target, GCHandleType.Pinned);
                try {
                    // An area that starts at the origin and spans full rows is one contiguous
                    // block, so a single copy of rect.Height rows is enough.
                    if (rect.X == 0 && rect.Y == 0 && rect.Width == Width) {
                        Kernel32.CopyMemory(destPinned.AddrOfPinnedObject(), srcPinned.AddrOfPinnedObject(), Width * rect.Height * SizeOfT);
                    } else {
                        var stride = Width * SizeOfT;
                        var sz = rect.Width * SizeOfT;
                        // Source start in bytes is rect.Y * stride + rect.X * SizeOfT. For a byte
                        // matrix 10 wide and rect (2, 1, 3, 2), that is 12, the end is 32, and
                        // each pass copies 3 bytes, moving the source by 10 and the target by 3.
                        var srcScan0 = (byte*) (void*) srcPinned.AddrOfPinnedObject() + rect.Y * stride + rect.X * SizeOfT;
                        var destScan0 = (byte*) (void*) destPinned.AddrOfPinnedObject();
                        var srcEnd = srcScan0 + stride * rect.Height;
                        while (srcScan0 != srcEnd) {
                            Kernel32.CopyMemory(destScan0, srcScan0, sz);
                            srcScan0 += stride;
                            // The target is packed with no gaps, so it advances by one row of the
                            // area rather than by the source stride.
                            destScan0 += sz;
                        }
                    }
                } finally {
                    destPinned.Free();
                }
            } finally {
                srcPinned.Free();
            }
        }

        public unsafe void CopyTo(BaseMatrix<T> matrix, Rectangle srcRect, int destX, int destY)
        {
            Argument.IsNotNull(matrix, nameof(matrix));
            Argument.IsInRange(srcRect.X >= 0 && srcRect.Y >= 0 && srcRect.Bottom <= Height && srcRect.Right <= Width, nameof(srcRect), "Coordinates are out of bounds.");
            // The destination origin must be a valid cell and the copied block must fit within the
            // destination from there, because the loop writes straight into its memory.
            Argument.IsInRange(0, destX, matrix.Width - 1, nameof(destX));
            Argument.IsInRange(0, destY, matrix.Height - 1, nameof(destY));
            Argument.IsInRange((destX + srcRect.Width <= matrix.Width), nameof(srcRect));
            Argument.IsInRange((destY + srcRect.Height <= matrix.Height), nameof(srcRect));

            var srcPinned = GCHandle.Alloc(Data, GCHandleType.Pinned);
            try
            {
                var destPinned = GCHandle.Alloc(matrix.Data, GCHandleType.Pinned);
                try
                {
                    int srcStride = Width * SizeOfT;
                    // Source and destination strides differ when the two matrices have different
                    // widths, so each pointer advances by its own row length.
                    int destStride = matrix.Width * SizeOfT;
                    int sz = srcRect.Width * SizeOfT;
                    byte* srcScan0 = (byte*)(void*)srcPinned.AddrOfPinnedObject() + srcRect.Y * srcStride + srcRect.X * SizeOfT;
                    // For a byte destination 8 wide with destX 2 and destY 3, writing starts at
                    // byte 3 * 8 + 2 = 26, and the next row starts at 34.
                    byte* destScan0 = (byte*)(void*)destPinned.AddrOfPinnedObject() + destY * destStride + destX * SizeOfT;
                    byte* srcEnd = srcScan0 + srcStride * srcRect.Height;
                    while (srcScan0 != srcEnd)
                    {
                        Kernel32.CopyMemory(destScan0, srcScan0, sz);
                        srcScan0 += srcStride;
                        destScan0 += destStride;
                    }
                }
                finally
                {
                    destPinned.Free();
                }
            }
            finally
            {
                srcPinned.Free();
            }
        }  

        public void CopyTo(BaseMatrix<T> matrix, Rectangle srcRect)
        {
            Argument.IsNotNull(matrix, nameof (matrix));
            Argument.IsInRange(srcRect.X >= 0 && srcRect.Y >= 0 &&
                               srcRect.Bottom <= Height && srcRect.Right <= Width, nameof (srcRect),
                "Coordinates are out of bounds.");

            // The target is resized to the rectangle's size first, so its packed array matches
            // what CloneArea writes.
            matrix.Resize (srcRect.Width, srcRect.Height);

            CloneArea(matrix.Data, srcRect);
        }

        public unsafe void CopyTo(BaseMatrix<T> matrix)
        {
            Argument.IsNotNull(matrix, nameof (matrix));

            // After this Resize the target has the same width as this matrix, so the equal-stride
            // branch below is the one taken.
            matrix.Resize (Width, Height);

            var sp = GCHandle.Alloc(Data, GCHandleType.Pinned);
            try {
                var td = GCHandle.Alloc(matrix.Data, GCHandleType.Pinned);
                try {
                    var srcStride = Width;
                    var destStride = matrix.Width;
                    if (srcStride == destStride) {
                        // Equal widths mean both arrays share one layout, so the whole array is
                        // copied as a single block of SizeOfT * Data.Length bytes.
                        Kernel32.CopyMemory(td.AddrOfPinnedObject(), sp.AddrOfPinnedObject(), SizeOfT * Data.Length);
                    } else {
                        
                        // Copy row-by-row.
                        var srcScan0 = (byte*) sp.AddrOfPinnedObject();
                        var destScan0 = (byte*) td.AddrOfPinnedObject();

                        var srcEnd = srcScan0 + srcStride*Height; // Precalc the end
                        var sz = Width * SizeOfT;
                        while (srcScan0 != srcEnd) {
                            Kernel32.CopyMemory(destScan0, srcScan0, sz);
                            srcScan0 += srcStride;
                            destScan0 += destStride;
                        }
                    }
                } finally {
                    td.Free();
                }
            } finally {
                sp.Free();
            }
        }

        private void CreateArr(int width, int height, T[] data)
        {
            // CreateData validates the arguments before any field changes, so a failed call leaves
            // the old array and size in place.
            Data = CreateData(width, height, data);
            Width = width;
            Height = height;
        }

        protected virtual T[] CreateData(int width, int height, T[] data)
        {
            Argument.IsNotNegative(width, nameof (width));
            Argument.IsNotNegative(height, nameof (height));
            // A supplied array must hold exactly width * height elements, for example 12 for a 4
            // by 3 matrix.
            Argument.IsFalse((data != null && (width*height) != data.Length), "data", "Wrong size.");

            // A supplied array is kept as Data by reference, not copied, so later changes made
            // through the caller's array or this matrix show in both.
            return data ?? new T[width*height];
        }

        /// <summary>
        /// Ширина матрицы значений.
        /// </summary>
        public int Width { get; private set; }

        /// <summary>
        /// Высота матрицы значений.
        /// </summary>
        public int Height { get; private set; }

        /// <summary>
        /// Этот экземпляр <see cref="BaseMatrix{T}"/> пуст.
        /// </summary>
        public bool IsEmpty => Height == 0 || Width == 0;

        /// <summary>
        /// Размер матрицы.
        /// </summary>
        public Size Size => new Size(Width, Height);

        /// <summary>
        /// Двумерный массив значений.
        /// </summary>
        public T[] Data { get; private set; }

        /// <summary>
        /// Создает копию матрицы.
        /// </summary>
        protected virtual BaseMatrix<T> InternalClone()
        {
            // CreateObjectCore already gives the copy the same size, so only the element bytes
            // need copying.
            var dest = CreateObjectCore();
            if (!IsEmpty) {
                var sp = GCHandle.Alloc(Data, GCHandleType.Pinned);
                try {
                    var td = GCHandle.Alloc(dest.Data, GCHandleType.Pinned);
                    try {
                        Kernel32.CopyMemory(td.AddrOfPinnedObject(), sp.AddrOfPinnedObject(), SizeOfT * Data.Length);
                    } finally {
                        td.Free();
                    }
                } finally {
                    sp.Free();
                }
            }
            return dest;
        }


        protected abstract BaseMatrix<T> CreateObjectCore();

        /// <summary>
        /// Получает или задает интенсивность в пикселе.
        /// </summary>
        /// <param name="x">Координата x пикселя.</param>
        /// <param name="y">Координата y пикселя.</param>
        /// <exception cref="IndexOutOfRangeException">Координаты выходят за пределы матрицы.</exception>
        public T this[int x, int y]
        {
            // Cells are stored row by row, so cell (x, y) is at y * Width + x. In a matrix 10
            // wide, cell (3, 2) is at index 23.
            get { return Data[y * Width + x]; }
            set { Data[y * Width + x] = value; }
        }

        /// <summary>
        /// Возвращает строку, которая представляет текущий объект.
        /// </summary>
        /// <returns>
        /// Строка, представляющая текущий объект.
        /// </returns>
        public override string ToString()
        {
            // Reports only the size and leaves the cell values out.
            return string.Format("Width: {0}, Height: {1}", Width, Height);
        }
    }
}
