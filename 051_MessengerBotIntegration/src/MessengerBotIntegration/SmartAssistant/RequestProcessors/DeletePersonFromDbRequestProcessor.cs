/*
 * Deletes a person through the session's face data provider. As with the add processor,
 * validation, error replies and sending are left to the generic base, and this class only performs
 * the call.
 */
using System.Threading.Tasks;
using Gardalor.MessengerBotIntegration.DataTransferObject;
using MessengerBotIntegration.SmartAssistant.RequestParameters;
using MessengerBotIntegration.SmartAssistant.Types;

namespace MessengerBotIntegration.SmartAssistant.RequestProcessors
{
  internal class DeletePersonFromDbRequestProcessor : SmartAssistantReplyingRequestProcessor<DeletePersonRequestParameters, PayloadWrapper>
  {
    private readonly ISessionContextProvider _faceDataProviderResolver;

    public DeletePersonFromDbRequestProcessor(ISessionContextProvider faceDataProviderResolver, SmartAssistantRequest smartAssistantRequest,
      ISmartAssistantClient smartAssistantConnection)
      : base(smartAssistantConnection, smartAssistantRequest)
    {
      _faceDataProviderResolver = faceDataProviderResolver;
    }

    protected override async Task<PayloadWrapper> ProcessRequestAsync(DeletePersonRequestParameters requestParams)
    {
      var faceDataProvider = _faceDataProviderResolver.GetSessionContext();
      // The returned PayloadWrapper is passed back unchanged, and the base serializes it as the
      // response payload sent under the request's RequestId.
      var response = await faceDataProvider.DeletePerson(AuthInfo, requestParams);
      return response;
    }
  }
}
