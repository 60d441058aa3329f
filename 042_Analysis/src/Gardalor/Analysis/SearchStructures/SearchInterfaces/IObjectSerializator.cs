using Gardalor.Analysis.SearchStructures;
using Gardalor.Analysis.SearchStructures.SearchInterfaces;

namespace Gardalor.Analysis.SearchStructures.SearchInterfaces
{
    /// <summary>
    /// Интерфейс преобразования объектов в строку и обратно
    /// </summary>
    /// <typeparam name="T">Тип объектов, участвующих в поиске</typeparam>
    public interface IObjectSerializator<T>
    {
        /// <summary>
        /// Преобразует объект в строку.
        /// </summary>
        /// <param name="obj">Оригинальный объект</param>
        /// <returns>Строковое представление объекта</returns>
        string GetObjectString(T obj);

        /// <summary>
        /// The inverse of GetObjectString; a round trip should return an equal object.
        /// </summary>
        T GetDeserializedObject(string str);
    }
}
