/*
 * Answers a smart-assistant request for one person's details. The typed parameters and the
 * inherited AuthInfo go to the session context from the provider, and its PayloadWrapper result
 * becomes the reply.
 */
using System.Threading.Tasks;

using Gardalor.MessengerBotIntegration.DataTransferObject;
using MessengerBotIntegration.SmartAssistant.RequestParameters;
using MessengerBotIntegration.SmartAssistant.Types;
using MessengerBotIntegration.SmartAssistant.Types.RestTypes;

namespace MessengerBotIntegration.SmartAssistant.RequestProcessors
{
	internal class GetPersonRequestProcessor : SmartAssistantReplyingRequestProcessor<GetPersonRequestParameters,
		PayloadWrapper<DetailedPersonDescription>>
	{
		private readonly ISessionContextProvider _faceDataProviderResolver;

		public GetPersonRequestProcessor(ISessionContextProvider faceDataProviderResolver,
			SmartAssistantRequest smartAssistantRequest, ISmartAssistantClient smartAssistantConnection)
			: base(smartAssistantConnection, smartAssistantRequest)
		{
			_faceDataProviderResolver = faceDataProviderResolver;
		}

		protected override async Task<PayloadWrapper<DetailedPersonDescription>> ProcessRequestAsync(
			GetPersonRequestParameters requestParams)
		{
			// The context is looked up at processing time instead of in the constructor, so only
			// the provider is kept between construction and the call.
			var facialDataProcessor = _faceDataProviderResolver.GetSessionContext();

			return await facialDataProcessor.GetPerson(AuthInfo, requestParams);
		}
	}
}
