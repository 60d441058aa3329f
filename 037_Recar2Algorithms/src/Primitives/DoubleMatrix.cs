using System;
using Dalledor.Primitives;

namespace Recar2.Algorithms.Primitives
{
	/// <summary>
	/// Представляет матрицу double.
	/// </summary>
	public sealed class DoubleMatrix : BaseMatrix<double>
	{
		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="DoubleMatrix"/>.
		/// </summary>
		public DoubleMatrix()
			: this(0, 0)
		{
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="DoubleMatrix"/>.
		/// </summary>
		/// <param name="width">Ширина матрицы double.</param>
		/// <param name="height">Высота матрицы double.</param>
		/// <param name="data">Двумерный массив значений double.</param>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="width"/> меньше 0 или <paramref name="height"/> меньше 0.</exception>
		/// <exception cref="ArgumentException"><paramref name="width"/> * <paramref name="height"/> не равно длине массива <paramref name="data"/>.</exception>
		public DoubleMatrix(int width, int height, double[] data = null) :
			base(width, height, data)
		{ SizeOfT = 8; }

		/// <summary>
		/// The copy is created at the same size so that InternalClone can block-copy 8 bytes per
		/// element.
		/// </summary>
		protected override BaseMatrix<double> CreateObjectCore()
		{
			return new DoubleMatrix (Width, Height);
		}

		/// <summary>
		/// Создает копию матрицы.
		/// </summary>
		public new DoubleMatrix Clone()
		{
			// The cast succeeds because CreateObjectCore always produces a DoubleMatrix.
			return (DoubleMatrix)base.Clone();
		}

		public new DoubleMatrix Clone(Rectangle rect)
		{
			return (DoubleMatrix)base.Clone(rect);
		}
	}
}
