/*
 * Adds a person through the face data provider of the session context. The generic base validates
 * and deserializes the parameters, calls ProcessRequestAsync, and serializes the returned wrapper
 * back to the Smart Assistant.
 */
using System.Threading.Tasks;
using Gardalor.MessengerBotIntegration.DataTransferObject;
using MessengerBotIntegration.SmartAssistant.RequestParameters;
using MessengerBotIntegration.SmartAssistant.Types;

namespace MessengerBotIntegration.SmartAssistant.RequestProcessors
{
  internal class AddPersonToDbRequestProcessor : SmartAssistantReplyingRequestProcessor<AddPersonRequestParameters, PayloadWrapper<AddPersonCommandResult>>
  {
    private readonly ISessionContextProvider _faceDataProviderResolver;

    public AddPersonToDbRequestProcessor(ISessionContextProvider faceDataProviderResolver, SmartAssistantRequest smartAssistantRequest,
      ISmartAssistantClient smartAssistantConnection) : base(
      smartAssistantConnection,
      smartAssistantRequest)
    {
      _faceDataProviderResolver = faceDataProviderResolver;
    }

    protected override async Task<PayloadWrapper<AddPersonCommandResult>> ProcessRequestAsync(AddPersonRequestParameters requestParams)
    {
      // The provider is looked up on each request rather than at construction, so whichever
      // context the resolver returns at call time is used.
      var faceDataProvider = _faceDataProviderResolver.GetSessionContext();
      var response = await faceDataProvider.AddPerson(AuthInfo, requestParams);
      return response;
    }
  }
}
