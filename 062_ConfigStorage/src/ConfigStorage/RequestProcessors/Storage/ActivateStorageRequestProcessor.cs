/*
 * Activates a requested storage and points the server at it, all inside the validation step. The
 * server config is read to check that the caller may configure. The storage is then activated
 * through the synchronizer, and a StorageInfo built from the storage config's super-user
 * credentials and the activated server's location is passed to the storage provider. Every failure
 * is wrapped and returned rather than thrown.
 */
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using ConfigStorage.Requests;
using ConfigStorage.StorageProviding;
using System;

namespace ConfigStorage.RequestProcessors.Storage
{
    [RequestProcessorRegInfo(
        NeedSameVersion = true,
        NeedAuth = false,
        NeedConfig = false,
        NeedLicense = false,
        CanExecuteWhenIncorrectState = false)]
    class ActivateStorageRequestProcessor : RequestProcessor<ActivateStorageRequest>
    {
        private readonly IConfigSynchronizer _configStorageService;
        private readonly ISingleServerConfigProvider _serverProvidingService;

        public ActivateStorageRequestProcessor(IConfigSynchronizer configStorageService, ISingleServerConfigProvider serverProvidingService)
        {
            _configStorageService = configStorageService;
            _serverProvidingService = serverProvidingService;
        }

        /// <summary>
        /// Empty: activation already happens in _ValidateRequestSafe.
        /// </summary>
        protected override void ProcessRequestInternal(ActivateStorageRequest request)
        {
        }

        protected override Exception _ValidateRequestSafe(ActivateStorageRequest request)
        {
            try
            {
                CommonConfig config = null;
                try
                {
                    config = _serverProvidingService.ConfigStore.GetConfig();
                }
                catch (Exception e)
                {
                    Loggers.LogExceptionInfo(e, "Unable to read the configuration required to verify the rights to set the status of the repository.");
                    // Rethrown so the outer catch wraps it like any other failure.
                    throw;
                }

                // A null config skips the rights check, so activation proceeds unchecked.
                if (!ReferenceEquals(config, null) && !AccessRights.CanConfigure(config, request.AuthInfo))
                {
                    // The anti-flood check runs before the rights exception is thrown.
                    CheckAntiFloodWhenIncorrectLoginOrPassword();
                    Loggers.ConfigStorageLogger.LogInfo(string.Format("It is impossible to activate the ECC.At the user {0} No rights to configuration.", request.AuthInfo));
                    throw new ConfigStorageNoRigthsToConfigureException(
                        string.Format("User {0} has no access rigths to configure (set storage)", request.AuthInfo));                    
                }

                // If this call throws, the storage provider is left unchanged.
                _configStorageService.ConfigWriter.ActivateStorage(request.StorageId);

                var storageConfig = _configStorageService.ConfigProvider.GetConfig();
                var serverId = _serverProvidingService.SingleServerConfigReader.TryGetServerId();
                // These are the storage config's super-user credentials, not the requester's.
                var authInfo = AuthInfo.CreateFromStrings(storageConfig.SuperUser, storageConfig.SuperPass);
                var storageLocation = storageConfig.GetServer(request.StorageId).GetServerLocation();
                var attachedStorageInfo = new StorageInfo(authInfo, storageLocation, serverId);

                Loggers.ServerLogger.LogInfo("ModifyStorageLocation from ActivateStorageRequestProcessor: " + attachedStorageInfo.StorageUrl);
                // The requester's AuthInfo is passed along with the new storage info.
                _serverProvidingService.StorageProvider.SetStorageInfo(request.AuthInfo, attachedStorageInfo);
            }
            catch (Exception e)
            {
                // Rights failures also end up here, as the inner exception.
                return new ConfigStorageException(string.Format("{0}: Error processing a query on the server.", this), e);
            }

            // Null means validation passed.
            return null;
        }
    }
}
