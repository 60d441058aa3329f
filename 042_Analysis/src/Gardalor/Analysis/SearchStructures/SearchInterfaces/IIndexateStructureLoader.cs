using System.IO;

using Gardalor.Analysis.SearchStructures.SearchInterfaces;

namespace Gardalor.Analysis.SearchStructures.SearchInterfaces
{
    /// <summary>
    /// Производит чтение объектов из потока данных
    /// </summary>
    /// <typeparam name="T">Тип создаваемых объектов</typeparam>
    public interface IIndexateStructureLoader<T>
    {
        /// <summary>
        /// The bool reports whether loading succeeded.
        /// </summary>
        bool Load(Stream loadStream, IObjectSerializator<T> serializator);

    }
}
