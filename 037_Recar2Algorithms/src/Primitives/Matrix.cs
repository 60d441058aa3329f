using System;
using System.Runtime.InteropServices;
using Dalledor.Verify;
using Native;
using Dalledor.Primitives;

namespace Recar2.Algorithms.Primitives
{
    /// <summary>
    /// Представляет матрицу интенсивностей.
    /// </summary>
    [Serializable]
    public sealed class Matrix : BaseMatrix<byte>
    {
        /// <summary>
        /// Минимальное значение яркости в матрице.
        /// </summary>
        public const byte MinValue = byte.MinValue;

        /// <summary>
        /// Максимальное значение яркости в матрице.
        /// </summary>
        public const byte MaxValue = byte.MaxValue;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="Matrix"/>.
        /// </summary>
        public Matrix()
            : this(0, 0)
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="Matrix"/>.
        /// </summary>
        /// <param name="width">Ширина матрицы яркости.</param>
        /// <param name="height">Высота матрицы яркости.</param>
        /// <param name="data">Двумерный массив значений яркости.</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="width"/> меньше 0 или <paramref name="height"/> меньше 0.</exception>
        /// <exception cref="ArgumentException"><paramref name="width"/> * <paramref name="height"/> не равно длине массива <paramref name="data"/>.</exception>
        public Matrix(int width, int height, byte[] data = null) :
            base(width, height, data) { SizeOfT = 1; }

        /// <summary>
        /// The new matrix has the same size as this one, so InternalClone can copy the whole array
        /// in one block.
        /// </summary>
        protected override BaseMatrix<byte> CreateObjectCore()
        {
            return new Matrix (Width, Height);
        }

        /// <summary>
        /// Создает копию матрицы.
        /// </summary>
        public new Matrix Clone()
        {
            return (Matrix) InternalClone();
        }

        public new Matrix Clone(Rectangle rect)
        {
            return (Matrix) base.Clone(rect);
        }

        /// <summary>
        /// This overload keeps strides in elements, which equal bytes only because the element here
        /// is one byte.
        /// </summary>
        public unsafe void CopyTo(Rectangle srcRect, Matrix destMatrix, int destX, int destY)
        {
            Argument.IsNotNull(destMatrix, nameof(destMatrix));
            // The source rectangle must fit inside this matrix, and the target start plus the
            // rectangle size must fit inside the destination.
            Argument.IsInRange(srcRect.X >= 0 && srcRect.Y >= 0 && srcRect.Bottom <= Height && srcRect.Right <= Width, nameof(srcRect), "Coordinates are out of bounds.");
            Argument.IsInRange(0, destX, destMatrix.Width - 1, nameof(destX));
            Argument.IsInRange(0, destY, destMatrix.Height - 1, nameof(destY));
            Argument.IsInRange((destX + srcRect.Width <= destMatrix.Width), nameof(srcRect));
            Argument.IsInRange((destY + srcRect.Height <= destMatrix.Height), nameof(srcRect));

            // Both arrays are pinned so the GC cannot move them while raw pointers into them are
            // in use.
            var srcPinned = GCHandle.Alloc(Data, GCHandleType.Pinned);
            try
            {
                var destPinned = GCHandle.Alloc(destMatrix.Data, GCHandleType.Pinned);
                try
                {
                    int srcStride = Width;
                    int destStride = destMatrix.Width;
                    int sz = srcRect.Width * SizeOfT;
                    // Row-major layout: the start is Y*stride + X. For example X=2, Y=3 in a
                    // 10-wide matrix gives offset 32.
                    byte* srcScan0 = (byte*) (void*) srcPinned.AddrOfPinnedObject() + srcRect.Y * srcStride + srcRect.X * SizeOfT;
                    byte* destScan0 = (byte*) (void*) destPinned.AddrOfPinnedObject() + destY * destStride + destX * SizeOfT;
                    // The end comes after Height rows, and the loop stops by pointer equality, so
                    // each step must add the same stride.
                    byte* srcEnd = srcScan0 + srcStride * srcRect.Height;
                    while (srcScan0 != srcEnd)
                    {
                        // Each row copies only the rectangle's width; destination rows are
                        // advanced by the destination's own width.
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
    }
}
