namespace CommonTools.Algorithms.Tracking
{
    /// <summary>
    /// Состояние траектории. если траектория потеряна, то состояние будет равно Undefined.
    /// если не удалось хотя бы минимально точно определить, то также Undefined
    /// </summary>
    public enum StuckStatus
    {
        /// <summary>
        /// Не определён
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// Двигается
        /// </summary>
        Moving = 1,
        /// <summary>
        /// Стоит
        /// </summary>
        Stuck = 2,
        /// <summary>
        /// Returned (the overlay draws such a track white)
        /// </summary>
        Returned = 3
    }
}
