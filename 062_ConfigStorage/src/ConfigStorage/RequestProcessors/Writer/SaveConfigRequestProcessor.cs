/*
 * Saves a whole common configuration sent by a client. A null config is ignored. Otherwise the
 * code checks configure rights and then whether the user is blocked. An admin's config is saved
 * exactly as sent. For any other user, the new config is merged with a deep copy of the stored
 * config and the merged result is saved. Each save path first logs a config-apply event, and
 * events for groups whose rights changed, on a background task. Logging failures are only logged
 * and never stop the save.
 */
using Gardalor;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using ConfigStorage.StorageProviding;
using System;
using System.Threading.Tasks;
using Gardalor.ConfigProviding;
using Gardalor.ClientServer;

namespace ConfigStorage.RequestProcessors.Writer
{
    [RequestProcessorRegInfo(
        NeedSameVersion = true,
        NeedAuth = false,
        NeedLicense = true,
        NeedConfig = false,
        CanExecuteWhenIncorrectState = false)]
    class SaveConfigRequestProcessor : RedirectCommandRequestProcessor<SaveConfigRequest>
    {
        private readonly AuthorizationService           _authInfoChecker;
        private readonly IConfigProvider                _configStorageReader;
        /// <summary>
        /// This is the log name and message used whenever event logging fails.
        /// </summary>
        private const string ServerConfigurationLogName = "ServerConfiguration";
        private const string ErrorString                = "During the configuration application, an error occurred when recording the event log";

        public SaveConfigRequestProcessor(ISingleServerConfigProvider serverProvidingService, IConfigSynchronizer configStorageService)
            : base(serverProvidingService.StorageProvider, configStorageService.ConfigWriter)
        {
            _authInfoChecker = configStorageService.AuthorizationService;
            _configStorageReader = configStorageService.ConfigProvider;
        }

        protected override void ExecuteCommand(SaveConfigRequest request)
        {
            // Nothing to save. Skip
            if (request.CommonConfig == null)
                return;

            if (!_authInfoChecker.CanConfigure(request.AuthInfo, this + "  " + request.ServerUrl))
            {
                CheckAntiFloodWhenIncorrectLoginOrPassword();
                throw new ConfigStorageAuthException(string.Format("{0}: Incorrect authorization on the repository.", this));
            }

            var newConfig = request.CommonConfig;

            // This check runs only after the rights check, and unlike that check it does not
            // report to anti-flood.
            if (_authInfoChecker.IsUserBlocked2(request.AuthInfo))
                throw new ServerUserBlockedException(string.Format("{0}: The user is blocked.", this));

            // Admins skip the merge, so the stored config becomes exactly newConfig.
            if (_authInfoChecker.IsAdmin(request.AuthInfo))
            {
                // The old config is read for comparison before SaveConfig is called, so the events
                // compare against the stored config as it was before this save.
                TryWriteEventsToUnifiedLog(newConfig);
                ConfigStorageWriter.SaveConfig(newConfig);
                return;
            }

            TryWriteEventsToUnifiedLog(newConfig);

            // The merger receives its own deep copy rather than the object returned by the
            // provider.
            var oldConfig = _configStorageReader.GetConfig().GetDeepCopy();

            // The merger combines the old and new configs for the user that the old config
            // resolves from the request's AuthInfo.
            var configMerger = new ConfigMerger(
                oldConfig.GetAuthorizedUser(request.AuthInfo),
                oldConfig,
                newConfig);

            var mergedConfig = configMerger.Merge();

            TryWriteEventsToUnifiedLog(newConfig);


            // For non-admins the merged result is saved, not the config the client sent.
            ConfigStorageWriter.SaveConfig(mergedConfig);
        }

        /// <summary>
        /// Reads the stored config synchronously, then writes the events on the thread pool.
        /// Exceptions from either stage are logged under ServerConfigurationLogName with
        /// ErrorString, and this method itself never throws.
        /// </summary>
        private void TryWriteEventsToUnifiedLog(CommonConfig newConfig)
        {
            try
            {
                CommonConfig oldConfig;
                // The bool result is ignored. When the read fails, oldConfig stays null and only
                // the apply event is written.
                TryGetOldCommonConfig(out oldConfig);
                Task.Run(() =>
                {
                    try
                    {
                        WriteEventsToUnifiedLog(oldConfig, newConfig);
                    }
                    catch (Exception e)
                    {
                        LoggerFactory.GetLog(ServerConfigurationLogName).LogException(e, ErrorString);
                    }
                });
            }
            catch (Exception e)
            {
                LoggerFactory.GetLog(ServerConfigurationLogName).LogException(e, ErrorString);
            }
        }

        /// <summary>
        /// Returns false, with oldConfig left null, when the provider throws. Otherwise it returns
        /// true with the current config.
        /// </summary>
        private bool TryGetOldCommonConfig(out CommonConfig oldConfig)
        {
            oldConfig = null;
            try
            {
                oldConfig = _configStorageReader.GetConfig();
            }
            catch (Exception e)
            {
                return false;
            }
            return true;
        }

        private void WriteEventsToUnifiedLog(
            CommonConfig oldConfig,
            CommonConfig newConfig)
        {
            // The apply event, attributed to the client's user name, is always sent first, even
            // when no old config exists.
            var commonConfigApplyEvent = new CommonConfigApplyEvent(ClientData.UserName);
            var commonConfigApplyInitiator = InitiatorFactory.GetInitiator(SystemInitiatorTypes.System);

            DistributeEvent(commonConfigApplyEvent, commonConfigApplyInitiator);

            // В этом случае произошла первичная инициализация (создание конфига).
            if (oldConfig == null)
                return;

            // One event is sent for each group whose rights differ between the old and the new
            // config. For example, two changed groups produce two events after the apply event.
            var groupsWithChangedRights = oldConfig.GetGroupsWithChangedRights(newConfig);

            foreach (var group in groupsWithChangedRights)
            {
                var groupChangedRightsEvent = new UserGroupChangedRightsEvent(ClientData.UserName, group.Name);
                
                DistributeEvent(groupChangedRightsEvent, commonConfigApplyInitiator);
            }
        }

        /// <summary>
        /// Wraps a raw event as a system event with no category and passes it to the core event
        /// distributor.
        /// </summary>
        private void DistributeEvent(RawEvent coreEvent, EventInitiator initiator)
        {
            CoreEventDistributor.DistributeCoreEvent(
                CoreEvent.CreateSystemEvent(
                    coreEvent,
                    initiator,
                    EventCategories.None));
        }
    }
}
