#region Using Directives

using System.Net.Http;

#endregion

/// <summary>
///     Интерфейс Smart Assistant Gardalor - сервиса
/// </summary>
internal interface IStringRequestHandler : Gardalor.IService
{
    /// <summary>
    ///     Отправить запрос
    /// </summary>
    /// <param name="routingKey"> Уникальный ключ маршрутизации </param>
    /// <param name="options"> Параметры запроса </param>
    ServiceResult SubmitRequest(string routingKey, RequestOptions options);
}
