/*
 * Holds two processors that each return a portion of faces wrapped in a PayloadWrapper: one
 * filtered by name, one listing persons by its own parameters. Both follow the same path. The
 * constructor keeps the session context provider and passes the client and request to the base
 * class. ProcessRequestAsync then fetches the session context and forwards the parameters together
 * with AuthInfo.
 */
using System.Threading.Tasks;

using Gardalor.MessengerBotIntegration.DataTransferObject;
using MessengerBotIntegration.SmartAssistant.RequestParameters;
using MessengerBotIntegration.SmartAssistant.Types;
using ExternalSystemDataSync.Rest.JsonObjects;

namespace MessengerBotIntegration.SmartAssistant.RequestProcessors
{
	internal class GetPersonsByNameRequestProcessor : SmartAssistantReplyingRequestProcessor<GetPersonsByNameRequestParameters,
		PayloadWrapper<FacesPortion>>
	{
		private readonly ISessionContextProvider _faceDataProviderResolver;

		public GetPersonsByNameRequestProcessor(ISessionContextProvider faceDataProviderResolver,
			SmartAssistantRequest smartAssistantRequest, ISmartAssistantClient smartAssistantConnection)
			: base(smartAssistantConnection, smartAssistantRequest)
		{
			_faceDataProviderResolver = faceDataProviderResolver;
		}

		protected override async Task<PayloadWrapper<FacesPortion>> ProcessRequestAsync(
			GetPersonsByNameRequestParameters requestParams)
		{
			// AuthInfo is not declared in this class, so it comes from the base processor along
			// with the request it was built with.
			var facialDataProcessor = _faceDataProviderResolver.GetSessionContext();

			return await facialDataProcessor.GetPersonsByName(AuthInfo, requestParams);
		}
	}

	internal class GetPersonsRequestProcessor : SmartAssistantReplyingRequestProcessor<GetPersonsRequestParameters,
		PayloadWrapper<FacesPortion>>
	{
		private readonly ISessionContextProvider _faceDataProviderResolver;

		public GetPersonsRequestProcessor(ISessionContextProvider faceDataProviderResolver,
			SmartAssistantRequest smartAssistantRequest, ISmartAssistantClient smartAssistantConnection)
			: base(smartAssistantConnection, smartAssistantRequest)
		{
			_faceDataProviderResolver = faceDataProviderResolver;
		}

		protected override async Task<PayloadWrapper<FacesPortion>> ProcessRequestAsync(
			GetPersonsRequestParameters requestParams)
		{
			// This follows the same flow as the by-name processor; only the parameter type and the
			// context method differ.
			var facialDataProcessor = _faceDataProviderResolver.GetSessionContext();

			return await facialDataProcessor.GetPersons(AuthInfo, requestParams);
		}
	}
}
