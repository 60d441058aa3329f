using System;
using System.Collections.Generic;

namespace Gardalor.Analysis.SearchStructures.IndexatingTree
{
    /// <summary>
    /// Serializable, so changing the field layout affects data already written.
    /// </summary>
    [Serializable]
    public struct IndexNodeInfo<T>
    {
        //Непосредственно значения индексов объектов в оригинальной бинарной деревяшке
        /// <summary>
        /// Лист детей индексного дерева
        /// </summary>
        public List<IndexNode<T>> Children;
        /// <summary>
        /// Индекс ноды
        /// </summary>
        public int Index;
        /// <summary>
        /// Является ли объект в данной ноде листом.
        /// </summary>
        public bool HasObject;
        /// <summary>
        /// Схожесть значения ветви
        /// </summary>
        public double BranchSimilarValue;
        /// <summary>
        /// Сам содержимый объект (ЛИСТ).
        /// </summary>
        public T ContainedObject;
    }
}
