#region Using Directives

using System.Net.Http;

#endregion

/// <summary>
///     Интерфейс параметров для запросов к API
/// </summary>
public interface IQueueChannelsClient
{
    /// <summary>
    ///     Получить список очередей
    /// </summary>
    /// <param name="authInfo"> Аутентификационная информация </param>
    /// <param name="queuesParameters"> Параметры получения очередей </param>
    System.Threading.Tasks.Task<MessengerBotIntegration.SmartAssistant.Types.PayloadWrapper<MessengerBotIntegration.SmartAssistant.Types.RestTypes.Queues.QueueChannelsData>> GetQueueChannels(Gardalor.AuthInfo authInfo, MessengerBotIntegration.SmartAssistant.RequestParameters.GetQueuesRequestParameters queuesParameters);
}
