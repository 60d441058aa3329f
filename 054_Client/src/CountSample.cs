using System;

/// <summary>
/// An immutable sample: the people count of one camera at one event time.
/// </summary>
internal class CountSample
{
    /// <summary>
    /// Время события
    /// </summary>
    public DateTime EventTime { get; }

    /// <summary>
    /// Количество людей
    /// </summary>
    public int Count { get; }

    /// <summary>
    /// Идентификатор камеры
    /// </summary>
    public Guid ChannelId { get; }

    /// <summary>
    /// Создает точку для добавления на диаграмму
    /// </summary>
    /// <param name="eventTime">Время события</param>
    /// <param name="count">Количество людей</param>
    /// <param name="channelId">Идентификатор камеры</param>
    public CountSample(DateTime eventTime, int count, Guid channelId)
    {
        EventTime = eventTime;
        Count = count;
        ChannelId = channelId;
    }
}
