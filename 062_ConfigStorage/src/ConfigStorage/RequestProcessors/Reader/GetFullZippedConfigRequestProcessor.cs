/*
 * Returns the whole stored configuration as a byte array, guarded by the same three checks as the
 * configure-config request: authorization, user block and configure rights. Each failure throws a
 * distinct exception, and only a failed authorization also runs the anti-flood check.
 */
namespace ConfigStorage.RequestProcessors.Reader
{
	using Gardalor.ClientServer;
	using Gardalor.ConfigProviding;
	using Gardalor.Core;

	[RequestProcessorRegInfo(NeedSameVersion = true, NeedLicense = true, NeedAuth = false, NeedConfig = false, CanExecuteWhenIncorrectState = false)]
	class GetFullZippedConfigRequestProcessor : RedirectStreamedRequestProcessor<GetFullZippedConfigRequest,byte[]>
	{
		private readonly AuthorizationService _authInfoChecker;

		public GetFullZippedConfigRequestProcessor(IConfigSynchronizer configStorageService, ISingleServerConfigProvider serverProvidingService) 
			: base(serverProvidingService.StorageProvider, configStorageService.ConfigProvider)
		{
			_authInfoChecker = configStorageService.AuthorizationService;
		}

		protected override byte[] GetData(GetFullZippedConfigRequest request)
		{
			if (!_authInfoChecker.IsAuthorized(request.AuthInfo, this + "  " + request.ServerUrl))
			{
				CheckAntiFloodWhenIncorrectLoginOrPassword();
				throw new ConfigStorageAuthException(string.Format("{0}: Incorrect authorization on the repository.", this));
			}

			// A blocked user is detected only after the credentials pass, so wrong credentials
			// always report an authorization error first.
			if (_authInfoChecker.IsUserBlocked2(request.AuthInfo))
			{
				throw new ServerUserBlockedException(string.Format("{0}: The user is blocked.", this));
			}

			if (!_authInfoChecker.CanConfigure(request.AuthInfo, this + "  " + request.ServerUrl))
			{
				throw new ConfigStorageNoRigthsToConfigureException(string.Format("{0}: The user has no rights to configuration.", this));
			}

			// The bytes come from the reader without the auth info, so this result is not filtered
			// per user.
			return ConfigStorageReader.GetConfigBytes();
		}
	}
}
