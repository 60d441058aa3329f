namespace CommonTools.Indexing
{
    /// <summary>
    /// Тип фильтра
    /// </summary>
    public enum SearchFilterType
    {
        /// <summary>
        /// Первый фильтр
        /// </summary>
        FirstFilter = 0,

        /// <summary>
        /// Человек
        /// </summary>
        Humans = 1,

        /// <summary>
        /// Транспорт
        /// </summary>
        Vehicles = 2,

        /// <summary>
        /// Неопределенный (раньше - предметы и остальное)
        /// </summary>
        Misc = 3,

        /// <summary>
        /// Движение
        /// </summary>
        Motion = 4,

        /// <summary>
        /// Выход в кадр
        /// </summary>
        Position = 5,

        /// <summary>
        /// Пересечения
        /// </summary>
        LineCross = 6,

        /// <summary>
        /// Лица
        /// </summary>
        Faces = 7,

        /// <summary>
        /// Numbered one above Faces, so a range from FirstFilter to LastFilter covers every filter
        /// between them.
        /// </summary>
        LastFilter = 8,
    }
}
