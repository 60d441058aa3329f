using System.IO;

namespace Gardalor.Analysis.SearchStructures.SearchInterfaces
{
    /// <summary>
    /// Записыватель объектов в поток данных
    /// </summary>
    /// <typeparam name="T">return Тип сохраняемого объекта</typeparam>
    public interface IIndexateStructureSaver<T>
    {
        /// <summary>
        /// Название потока данных хранения индексного поиска
        /// </summary>
        string DefaultFileName { get; }

        /// <summary>
        /// Производит непосредственную запись объектов в поток данных
        /// </summary>
        /// <param name="saveStream">Поток для записи</param>
        /// <param name="serializator">Интерфейс сериализации объекта</param>
        void Save(Stream saveStream, IObjectSerializator<T> serializator);
    }
}
