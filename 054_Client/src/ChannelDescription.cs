using System;
using Gardalor;

// ReSharper disable once CheckNamespace
public class ChannelDescription : IChannelContentDescription, ISecObjectOrChanelDescription
{
    /// <summary>
    /// Индекс Медиапотока
    /// </summary>
    public int ChannelIndex { get; private set; }

    /// <summary>
    /// Наименование Медиапотока
    /// </summary>
    public string Name { get; private set; }

    /// <summary>
    /// Идентификатор камеры
    /// </summary>
    public Guid Id { get; private set; }

    /// <summary>
    /// Информационный конструктор
    /// </summary>
    /// <param name="initName">Наименование подключения</param>
    /// <param name="videoSourceId">Идентификатор видеоисточника</param>
    /// <param name="streamIndex">Индекс Медиапотока</param>
    public ChannelDescription(string initName, Guid videoSourceId, int streamIndex)
    {
        // The stream index is kept as given and is not checked against the source.
        Name = initName;
        Id = videoSourceId;
        ChannelIndex = streamIndex;
    }
}
