using System.Collections.Generic;


using Gardalor.Analysis.SearchStructures.SearchInterfaces;

namespace Gardalor.Analysis.SearchStructures
{
    /// <summary>
    /// Интерфейс параметров создания структур поиска
    /// </summary>
    public struct QuickIndexingParams<T>
    {
        /// <summary>
        /// Флаг, означающий, что необходимо хранить в индексной структуре (не перестраивать её каждый раз)
        /// </summary>
        public bool UniqueStructure;
        
        /// <summary>
        /// Интерфейс расчета расстояния между объектами
        /// </summary>
        public IObjectComparer<T> Comparer;

        /// <summary>
        /// Тип создаваемой струткуры
        /// </summary>
        public IndexateStructureType StructureType;

        /// <summary>
        /// Сохраняется ли эта индексная структура на диск или же она является временной, сохраняется в оперативной памяти
        /// </summary>
        public bool NeedSaveLoad;
    }
}
