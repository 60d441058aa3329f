namespace Gardalor.Analysis.SearchStructures.SearchInterfaces
{
    /// <summary>
    /// Интерфейс, отвечающий за вычисление значение схожести между объектами
    /// </summary>
    /// <typeparam name="T">return Тип объектов, участвующих в поиске</typeparam>
    public interface IObjectComparer<in T>
    {
        /// <summary>
        /// Коэффициент схожести (при котором, если разность схожести образца и объекта, меньше него, то считается, что объекты - совпадают).
        /// </summary>
        double SimilarValue { get; }

        /// <summary>
        /// Метод расчета расстояний между объектами
        /// </summary>
        /// <param name="comparedObject">Объект один</param>
        /// <param name="patternObject">Объект два</param>
        /// <returns>Расстояние между объекнтами</returns>
        double GetDistance(T comparedObject, T patternObject);
    }
}
