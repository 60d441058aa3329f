/*
 * Returns the configuration used for configuring the system, but only after three checks on the
 * credentials carried in the request: authorization, block status and configure rights, in that
 * order. Each failed check throws its own exception. The data comes from ConfigStorageReader and
 * is built from the request's auth info.
 */
namespace ConfigStorage.RequestProcessors.Reader
{
	using Gardalor.ClientServer;
	using Gardalor.ConfigProviding;
	using Gardalor.Core;

	/// <summary>
	/// NeedAuth is false because GetData checks the credentials sent inside the request itself.
	/// </summary>
	[RequestProcessorRegInfo(NeedSameVersion = true, NeedLicense = true, NeedAuth = false, NeedConfig = false, CanExecuteWhenIncorrectState = false)]
	class GetConfigForConfigureRequestProcessor : RedirectStreamedRequestProcessor<GetConfigForConfigureRequest,Gardalor.Config.CommonConfig>
	{
		private readonly AuthorizationService _authInfoChecker;

		public GetConfigForConfigureRequestProcessor(IConfigSynchronizer configStorageService, ISingleServerConfigProvider serverProvidingService)
			: base(serverProvidingService.StorageProvider, configStorageService.ConfigProvider)
		{
			_authInfoChecker = configStorageService.AuthorizationService;
		}

		protected override Gardalor.Config.CommonConfig GetData(GetConfigForConfigureRequest request)
		{
			if (!_authInfoChecker.IsAuthorized(request.AuthInfo, this+"  "+request.ServerUrl))
			{
				// This runs only after a failed login and before the exception, so the anti-flood
				// check sees each failed attempt.
				CheckAntiFloodWhenIncorrectLoginOrPassword();
				throw new ConfigStorageAuthException(string.Format("{0}: Incorrect authorization on the repository.",this));
			}

			if (_authInfoChecker.IsUserBlocked2(request.AuthInfo))
			{
				throw new ServerUserBlockedException(string.Format("{0}: The user is blocked.", this));
			}

			if (!_authInfoChecker.CanConfigure(request.AuthInfo, this + "  " + request.ServerUrl))
			{
				throw new ConfigStorageNoRigthsToConfigureException(string.Format("{0}: The user has no rights to configuration.", this));
			}

			return ConfigStorageReader.GetConfigForConfigure(request.AuthInfo);
		}
	}
}
