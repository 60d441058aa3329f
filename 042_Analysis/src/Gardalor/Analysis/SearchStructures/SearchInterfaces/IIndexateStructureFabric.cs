/*
 * Disposable factory contract for one index structure over objects of type T. Initialize receives
 * the distance comparer and the index creator; the Get methods then hand out separate objects for
 * adding, searching, saving and loading, with both blocking and asynchronous builders and an
 * ordinary and a brute-force searcher.
 */
using Gardalor.Analysis.SearchStructures.SearchInterfaces;
using System;


using Gardalor.Analysis.SearchStructures;

namespace Gardalor.Analysis.SearchStructures.SearchInterfaces
{
    /// <summary>
    /// Интерфейс записывает или же извлекает структуру из потока
    /// </summary>
    /// <typeparam name="T">Тип заданной структуры</typeparam>
    public interface IIndexateStructureFabric<T> : IDisposable
    {
        /// <summary>
        /// Receives the comparer that measures distance between T objects and the creator of
        /// abstract indexes.
        /// </summary>
        void Initialize(IObjectComparer<T> comparer, IndexCreator indexCreator);

        IIndexStructureBuilder<T> GetBuilder();

        AsyncStructureBuilder<T> GetAsyncBuilder();

        BlockingStructureSearcher<T> GetBlockedSearcher();

        BlockingStructureSearcher<T> GetBlockedBruteForceSearcher();

        BlockingStructureSaver<T> GetBlockedSaver();

        IIndexateStructureLoader<T> GetLoader();
    }
}
