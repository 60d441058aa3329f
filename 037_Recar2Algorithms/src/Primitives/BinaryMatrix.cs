using System;
using Dalledor.Primitives;

namespace Recar2.Algorithms.Primitives
{
    /// <summary>
    /// Представляет матрицу интенсивностей.
    /// </summary>
    public sealed class BinaryMatrix :
		BaseMatrix<bool>
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="BinaryMatrix"/>.
        /// </summary>
        public BinaryMatrix()
            : this(0, 0)
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="BinaryMatrix"/>.
        /// </summary>
        /// <param name="width">Ширина матрицы яркости.</param>
        /// <param name="height">Высота матрицы яркости.</param>
        /// <param name="data">Двумерный массив значений яркости.</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="width"/> меньше 0 или <paramref name="height"/> меньше 0.</exception>
        /// <exception cref="ArgumentException"><paramref name="width"/> * <paramref name="height"/> не равно длине массива <paramref name="data"/>.</exception>
        public BinaryMatrix(int width, int height, bool[] data = null) :
            base (width, height, data) { SizeOfT = 1;  }

        /// <summary>
        /// Создает копию матрицы.
        /// </summary>
        public new BinaryMatrix Clone()
        {
            // The base clone makes its copy through CreateObjectCore, which returns a
            // BinaryMatrix, so this cast succeeds.
            return (BinaryMatrix) base.Clone();
        }

        public new BinaryMatrix Clone(Rectangle rect)
        {
            return (BinaryMatrix) base.Clone (rect);
        }

        /// <summary>
        /// The copy has the same size but a new array; callers copy the values into it.
        /// </summary>
        protected override BaseMatrix<bool> CreateObjectCore()
        {
            return new BinaryMatrix (Width, Height);
        }
    }
}
