using Dalledor.Primitives;


namespace Recar2.Algorithms.Primitives
{
  /// <summary>
  /// Матрица из элементов
  /// </summary>
  public interface IMatrix {
    /// <summary>
    /// Ширина матрицы в элементах
    /// </summary>
    int Width { get; }
    
    /// <summary>
    /// Высота матрицы в элементах
    /// </summary>
    int Height { get; }

    /// <summary>
    /// Размер матрицы в элементах
    /// </summary>
    Size Size { get; }
  }
}
