using Gardalor.Analysis.SearchStructures.SearchInterfaces;

namespace Gardalor.Analysis.SearchStructures.SearchInterfaces
{
    internal interface IIndexExtractor<out T>
    {
        //Задача метода - найти и отдать объект по его абстрактному индексу
        T GetSpecificObject(_MbHoi9SM9A8t8ejw0qi1CrGB2CO abstractIndex, out bool isDrawn); 
    }
}
