/*
 * Saves the plain and SSL ports of one server after a CanConfigure check on the caller. If the
 * request leaves the SSL port at zero, the server's SSL port is read from the current
 * configuration, so only the plain port changes. Both ports are then written together as one port
 * configuration through the config writer.
 */
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using System;


namespace ConfigStorage.RequestProcessors.Writer
{
    [RequestProcessorRegInfo(NeedSameVersion = true, NeedAuth = false, NeedLicense = true, NeedConfig = false, CanExecuteWhenIncorrectState = false)]
    class SaveServerPortRequestProcessor : RedirectCommandRequestProcessor<SaveServerPortRequest>
    {
        #region Constructors

        public SaveServerPortRequestProcessor(ISingleServerConfigProvider serverProvidingService, IConfigSynchronizer configStorageService) :
            base(serverProvidingService.StorageProvider, configStorageService.ConfigWriter)
        {
            _authInfoChecker = configStorageService.AuthorizationService;
            // The config provider is kept only so that GetCurrentServerSslPort can read the stored
            // SSL port.
            _configStorageReader = configStorageService.ConfigProvider;
        }

        #endregion

        #region RedirectCommandRequestProcessor

        protected override void ExecuteCommand(SaveServerPortRequest request)
        {
            string exceptionInterpretation = ToString() + "  " + request.ServerUrl;
            if (!_authInfoChecker.CanConfigure(request.AuthInfo, exceptionInterpretation))
            {
                base.CheckAntiFloodWhenIncorrectLoginOrPassword();
                throw new ConfigStorageAuthException(string.Format("{0}: Incorrect authorization on the repository.", this));
            }

            int port = request.ChangedServerPort;
            int sslPort = request.ChangedSslServerPort;
            // For example, port 8080 with SSL port 0 becomes 8080 together with the SSL port
            // already configured for that server.
            if (sslPort == 0)  // zero is invalid
                sslPort = GetCurrentServerSslPort(request.ChangedServerId);

            // Both values are always saved together, so the SSL port has to be filled in before
            // this step.
            IServerPorts portConfiguration = new IServerPorts(port, sslPort); 
            ConfigStorageWriter.SaveServerSettings(request.ChangedServerId, portConfiguration);
        }

        private int GetCurrentServerSslPort(Guid serverId)
        {
            // The port is read from the live configuration, looked up by the id of the server
            // being changed.
            return _configStorageReader.GetConfig().GetServer(serverId).SslPort;
        }

        #endregion

        #region Private members

        private readonly AuthorizationService _authInfoChecker;
        private readonly IConfigProvider _configStorageReader;

        #endregion
    }
}
