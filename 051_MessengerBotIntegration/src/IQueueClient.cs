/*
 * Contract for fetching queue channels. The call takes auth info plus request parameters, and the
 * result comes wrapped in a PayloadWrapper.
 */
using Gardalor;
using MessengerBotIntegration.SmartAssistant.RequestParameters;
using MessengerBotIntegration.SmartAssistant.Types;
using System.Threading.Tasks;
using MessengerBotIntegration.SmartAssistant.Types.RestTypes.Queues;

public interface IQueueClient
{
    Task<PayloadWrapper<QueueChannelsData>> GetQueueChannelsAsync(AuthInfo authInfo, GetQueuesRequestParameters parameters);
}
