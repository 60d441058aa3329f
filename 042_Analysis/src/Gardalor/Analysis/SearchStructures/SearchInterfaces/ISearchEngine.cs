using System.Collections.Generic;

using Gardalor.Analysis.SearchStructures;

namespace Gardalor.Analysis.SearchStructures.SearchInterfaces
{
    /// <summary>
    /// Интерфейс поисковика
    /// </summary>
    /// <returns>Тип объекта для поиска</returns>
    public interface ISearchEngine<in T>
    {
        /// <summary>
        /// Маетод возвращает индексы объектов в "входной оригинальной" структуре схожих по схожести с шаблонным объектом
        /// </summary>
        /// <param name="element">Искомый образец</param>
        /// <returns>Индексы объктов из входной структуры</returns>
        List<int> FindSimilarObjectsIndexes(T element);
    }

}
