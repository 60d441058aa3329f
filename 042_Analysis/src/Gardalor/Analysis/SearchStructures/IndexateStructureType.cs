using Gardalor.Analysis;

namespace Gardalor.Analysis.SearchStructures
{
    public enum IndexateStructureType
    {
        /// <summary>
        /// Метод поиска ближайших соседей на основе деревьев
        /// </summary>
        Sash = 0,
        /// <summary>
        /// Мультиметод
        /// </summary>
        MuliIndexTree = 1,
        //индексирующее поле
        IndexatingField = 2,

        /// <summary>
        /// COUNT counts the members before it and is not itself a structure type.
        /// </summary>
        COUNT = 3,
    }
}
