/*
 * Answers a smart-assistant request for one group's details. It hands the typed parameters and the
 * request's auth info to the session context that the provider returns, then returns that
 * context's wrapped result as the reply.
 */
using System.Threading.Tasks;

using Gardalor.MessengerBotIntegration.DataTransferObject;
using MessengerBotIntegration.SmartAssistant.RequestParameters;
using MessengerBotIntegration.SmartAssistant.Types;
using ExternalSystemDataSync.Rest.JsonObjects;

namespace MessengerBotIntegration.SmartAssistant.RequestProcessors
{
	internal class GetGroupRequestProcessor : SmartAssistantReplyingRequestProcessor<GetGroupRequestParameters,
		PayloadWrapper<DetailedGroupDescription>>
	{
		private readonly ISessionContextProvider _faceDataProviderResolver;

		public GetGroupRequestProcessor(ISessionContextProvider faceDataProviderResolver,
			SmartAssistantRequest smartAssistantRequest, ISmartAssistantClient smartAssistantConnection)
			: base(smartAssistantConnection, smartAssistantRequest)
		{
			_faceDataProviderResolver = faceDataProviderResolver;
		}

		/// <summary>
		/// The base class supplies the already typed parameters. The session context is fetched on
		/// every call rather than stored at construction.
		/// </summary>
		protected override async Task<PayloadWrapper<DetailedGroupDescription>> ProcessRequestAsync(
			GetGroupRequestParameters requestParams)
		{
			var facialDataProcessor = _faceDataProviderResolver.GetSessionContext();

			return await facialDataProcessor.GetGroup(AuthInfo, requestParams);
		}
	}
}
