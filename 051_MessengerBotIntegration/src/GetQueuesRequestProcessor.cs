using System.Threading.Tasks;
using Gardalor.MessengerBotIntegration.DataTransferObject;
using MessengerBotIntegration.SmartAssistant.RequestParameters;
using MessengerBotIntegration.SmartAssistant.RequestProcessors;
using MessengerBotIntegration.SmartAssistant.Types;
using MessengerBotIntegration.SmartAssistant.Types.RestTypes.Queues;

/// <summary>Answers the assistant's getqueues request with the queue channels of the system's queue server.</summary>
internal class GetQueuesRequestProcessor : SmartAssistantReplyingRequestProcessor<GetQueuesRequestParameters, PayloadWrapper<QueueChannelsData>>
{
    private readonly IQueueClientProvider _queueClientProvider;

    public GetQueuesRequestProcessor(IQueueClientProvider queueClientProvider, SmartAssistantRequest smartAssistantRequest,
        ISmartAssistantClient smartAssistantConnection)
        : base(smartAssistantConnection, smartAssistantRequest)
    {
        _queueClientProvider = queueClientProvider;
    }

    protected override Task<PayloadWrapper<QueueChannelsData>> ProcessRequestAsync(GetQueuesRequestParameters requestParams)
    {
        return _queueClientProvider.GetQueueClient().GetQueueChannelsAsync(AuthInfo, requestParams);
    }
}
