using Gardalor.Analysis.SearchStructures.SearchInterfaces;

namespace Gardalor.Analysis.SearchStructures.SearchInterfaces
{
    internal interface IIndexExtractor<out T>
    {
        //Задача метода - найти и отдать объект по его абстрактному индексу
        T GetSpecificObject(AbstractIndex abstractIndex, out bool isDrawn); 
    }
}
