/*
 * Changes a user's password by passing the old credentials and the new password to the config
 * writer's AttachServer.
 */
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;
using Gardalor.ConfigProviding.Requests.ConfigWriter;

namespace ConfigStorage.RequestProcessors.Writer
{
    /// <summary>Обработчик запроса на изменение пароля пользователя</summary>
    [RequestProcessorRegInfo(NeedSameVersion = true, NeedAuth = false, NeedLicense = true, NeedConfig = false, CanExecuteWhenIncorrectState = false)]
    class ChangeUserPasswordRequestProcessor : RedirectCommandRequestProcessor<ChangeUserPasswordRequest>
    {
        #region Constructors

        public ChangeUserPasswordRequestProcessor(IConfigSynchronizer configStorageService, 
            ISingleServerConfigProvider serverProvidingService) :
            base(serverProvidingService.StorageProvider, 
                 configStorageService.ConfigWriter)
        {
            // This is the same writer that is passed to the base constructor.
            _configStorageWriter = configStorageService.ConfigWriter;
        }
        #endregion

        #region RedirectCommandRequestProcessor

        protected override void ExecuteCommand(ChangeUserPasswordRequest request)
        {
            // The old authorization info and the new password go to AttachServer together, and
            // this method does nothing else with them.
            _configStorageWriter.AttachServer(request.OldAuthInfo, request.NewPassword);
        }
        #endregion

        #region Private members
        private IConfigWriter _configStorageWriter;
        #endregion
    }
}
