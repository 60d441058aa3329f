/*
 * Answers a smart-assistant request for face groups. On each call it resolves the current session
 * context and passes the request's AuthInfo and parameters to that context's GetGroups. The
 * resulting wrapper around a portion of face groups goes back to the base replying processor
 * unchanged. The only state kept is the injected resolver.
 */
using System.Threading.Tasks;
using MessengerBotIntegration.SmartAssistant.RequestParameters;
using MessengerBotIntegration.SmartAssistant.Types;
using ExternalSystemDataSync.Rest.JsonObjects;
using Gardalor.MessengerBotIntegration.DataTransferObject;

namespace MessengerBotIntegration.SmartAssistant.RequestProcessors
{
    using resolver = ISessionContextProvider;

    internal class GetGroupsRequestProcessor :
        SmartAssistantReplyingRequestProcessor<GetGroupsRequestParameters, PayloadWrapper<FacesGroupsPortion>>
    {
        private readonly resolver _faceDataProviderResolver;

        public GetGroupsRequestProcessor(
            resolver faceDataProviderResolver,
            SmartAssistantRequest smartAssistantRequest,
            ISmartAssistantClient smartAssistantConnection)
            : base(smartAssistantConnection, smartAssistantRequest)
        {
            _faceDataProviderResolver = faceDataProviderResolver;
        }

        protected override async Task<PayloadWrapper<FacesGroupsPortion>> ProcessRequestAsync(
            GetGroupsRequestParameters requestParams)
        {
            // The context is resolved per request rather than once in the constructor, so each
            // request uses whatever context the provider returns at that moment.
            var provider = _faceDataProviderResolver.GetSessionContext();
            var result = await provider.GetGroups(AuthInfo, requestParams);

            return result;
        }
    }
}
