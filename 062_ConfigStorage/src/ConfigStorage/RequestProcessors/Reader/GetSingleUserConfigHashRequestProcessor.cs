/*
 * Returns the configuration hash for this request's authenticated user by delegating to the
 * injected hash service.
 */
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.Config.ConfigHash;
using Gardalor.Config.ConfigHash.Requests;

namespace ConfigStorage.RequestProcessors.Reader
{
	[RequestProcessorRegInfo(NeedAuth = true, NeedConfig = true, NeedLicense = true)]
	internal class GetSingleUserConfigHashRequestProcessor : SingleObjectRequestProcessor<GetSingleUserConfigHashRequest, SingleUserConfigHash>
	{
		private readonly IUserConfigHashService _synchronizedSingleUserConfigHashProvider;

		public GetSingleUserConfigHashRequestProcessor(IUserConfigHashService synchronizedSingleUserConfigHashProvider)
		{
			_synchronizedSingleUserConfigHashProvider = synchronizedSingleUserConfigHashProvider;
		}

		protected override SingleUserConfigHash ProcessAndGetResult(GetSingleUserConfigHashRequest request)
		{
			// The service receives the request's local URL as the session id, together with the
			// User supplied by the base class.
			var sessionId = request.ServerUrls.LocalUrl;
			return _synchronizedSingleUserConfigHashProvider.GetSingleUserConfigHashAsync(User, sessionId);
		}
	}
}
