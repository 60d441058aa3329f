#region Using Directives


#endregion

/// <summary>
///     Интерфейс тех. сервиса
/// </summary>
internal interface IServiceAccessor : Gardalor.IService
{
    /// <summary>
    ///     Получить канал
    /// </summary>
    ChannelHandle GetChannel();
}
