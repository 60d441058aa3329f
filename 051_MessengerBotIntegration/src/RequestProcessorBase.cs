using System.Threading.Tasks;
using Gardalor;
using Gardalor.MessengerBotIntegration.DataTransferObject;

/// <summary>
/// Base of the processors of one assistant request: the request, and the credentials of the system
/// user it acts for.
/// </summary>
public abstract class RequestProcessorBase : IRequestProcessor
{
    protected RequestProcessorBase(SmartAssistantRequest smartAssistantRequest)
    {
        SmartAssistantRequest = smartAssistantRequest;
    }

    public SmartAssistantRequest SmartAssistantRequest { get; }

    protected SmartAssistantRequest DataTransferObject
    {
        get { return SmartAssistantRequest; }
    }

    protected AuthInfo AuthInfo
    {
        get { return SmartAssistantRequest.AuthInfo; }
    }

    public abstract Task ProcessRequestAsync();
}
