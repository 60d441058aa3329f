using System.Threading.Tasks;
using Gardalor.MessengerBotIntegration.DataTransferObject;
using MessengerBotIntegration.SmartAssistant.RequestParameters;
using Newtonsoft.Json;

/// <summary>Subscribes an assistant user to the next sighting of a person (notifywhen/facecome); nothing is answered.</summary>
internal class FaceComeSubscriptionRequestProcessor : SmartAssistantRequestProcessorBase
{
    private readonly IFaceEventHandler _faceEventHandler;

    public FaceComeSubscriptionRequestProcessor(IFaceEventHandler faceEventHandler, SmartAssistantRequest smartAssistantRequest)
        : base(smartAssistantRequest)
    {
        _faceEventHandler = faceEventHandler;
    }

    public override Task ProcessRequestAsync()
    {
        var parameters = JsonConvert.DeserializeObject<FaceComeSubscriptionRequestParameters>(DataTransferObject.Parameters.ToString());
        var subscriber = new NotificationSubscriber { UserId = parameters.UserId, AuthInfo = AuthInfo, Module = parameters.Module };
        _faceEventHandler.HandleFaceEvent(subscriber, parameters.PersonId);
        return Task.CompletedTask;
    }
}
