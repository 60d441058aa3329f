namespace Gardalor.Archiving.ExternalSync
{
    /// <summary>
    /// Состояние прогресса скачивания
    /// </summary>
    internal enum DownloadedState
    {
        /// <summary>
        /// Состояние инициализации процесса скачивания, необходимо дождаться пока по случайности
        /// осевший в очередь кадр не будет удален. В данном состоянии видеокадры не обрабатываются.
        /// </summary>
        WaitFirstSuitableIFrame,

        /// <summary>
        /// Закачка активна и обрабатываются видеокадры
        /// </summary>
        Processed,

        /// <summary>
        /// Закачка на текущем целевом файле закончена
        /// </summary>
        Completed,

        /// <summary>
        /// Обнаружен Timestamp loop
        /// </summary>
        LoopErrorDetected,
    }
}
