using System.Runtime.Serialization.Formatters.Binary;

namespace Gardalor.Analysis.SearchStructures.IndexatingTree.MultiIndexTree
{
    /// <summary>
    /// Структура используемая для подсчета растояния, до искомого объекта
    /// </summary>
    internal struct NodeWithDistance<T>
    {
        /// <summary>
        /// Узел
        /// </summary>
        public IndexNode<T> Node;

        
        /// <summary>
        /// Растояние
        /// </summary>
        public double Distance;//--- расстояние метрики.
    }
}
