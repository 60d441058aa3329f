namespace CommonTools.Indexing
{
    /// <summary>
    /// Positions of camera
    /// </summary>
    public enum CamerasPositions
    {
        /// <summary>
        /// Горизонтальная улица
        /// </summary>
        StreetHorizontal = 0,

        /// <summary>
        /// Вертикальная улица
        /// </summary>
        StreetVertical = 1,

        /// <summary>
        /// Большая комната горизонтальная
        /// </summary>
        BigRoomHorizontal = 2,

        /// <summary>
        /// Маленькая комната горизонтальная
        /// </summary>
        SmallRoomHorizontal = 3,

        /// <summary>
        /// Explicit numbers fix each name's value; integer casts depend on them, so new entries get
        /// new numbers.
        /// </summary>
        RoomVertical = 4,
    }
}
