using System;

namespace PlateRecognition.Client.Report.Parking.Traffic
{
    /// <summary>
    /// Аргументы события открытия видеоархива.
    /// </summary>
    internal class ArchiveOpeningEventArgs
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="channelId">Уникальный идентификатор канала видеонаблюдения, к видеоархиву которого необходимо перейти.</param>
        /// <param name="openingDateTimeUtc"> Дата и время открытия архива на указанном канале. </param>
        public ArchiveOpeningEventArgs(Guid channelId, DateTime openingDateTimeUtc)
        {
            // The opening time is expected in UTC, as the property name says. Callers holding
            // local times must convert them before constructing these arguments.
            ChannelId = channelId;
            OpeningDateTimeUtc = openingDateTimeUtc;
        }

        /// <summary>
        /// Возвращает уникальный идентификатор канала видеонаблюдения, к видеоархиву которого необходимо перейти.
        /// </summary>
        public Guid ChannelId { get; }

        /// <summary>
        /// Возвращает дату и время открытия архива на указанном канале.
        /// </summary>
        public DateTime OpeningDateTimeUtc { get; }
    }
}
