using System.Collections.Generic;

namespace Gardalor.Analysis.SearchStructures.SearchInterfaces
{
    /// <summary>
    /// Интерфейс для индексатора объектов
    /// </summary>
    /// <typeparam name="T">Тип добавляемого объекта</typeparam>
    public interface IIndexStructureBuilder<in T>
    {        
        /// <summary>
        /// Метод добавляет объект в структуру индексов и возвращает его "индекс" (индекс в добавляемой структуре)
        /// </summary>
        /// <returns>Индекс добавленного в структуру объекта</returns>
        List<int> AddObjectAndReturnIndexes(T element);
    }
}
