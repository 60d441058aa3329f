/*
 * Pushes the edited CommonConfig to the configurator's server on a background thread. Plan images
 * the server lacks are uploaded first. Changed channel bindings are then noted with their former
 * servers, the config is saved, and its revision data is refreshed from storage. A wait dialog
 * follows these steps: ConfigUpdating is raised before any work, and ConfigUpdated is raised with
 * the config once the plan upload fails or the save step ends. Failures known to the config
 * provider are shown to the user and yield false, while other failures are logged by
 * StartApplyingAsync, which also returns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ClientServer.Config;
using Gardalor.Config;
using Configurator.Common;
using Configurator.TabPlans;
using Gardalor.GUI;
using GUISDK;
using Localization.Strings;
using Localization.Strings.Configurator;
using Common.Config;

namespace Configurator.TabApplying
{
    using ConfigStorage = Localization.Strings.ConfigStorage;
    using PlansEditor = Localization.Strings.Configurator.PlansEditor;

    internal class ApplyCommonConfigLogic
    {
        /// <summary>
        /// This single config object is edited in place (plans, image ids, revision data) and is
        /// the instance passed to ConfigUpdated listeners.
        /// </summary>
        private readonly CommonConfig _commonConfig;
        private readonly IUserInteractiveService _userInteractiveService;
        /// <summary>
        /// Source of the server credentials and of the channel bindings as they stood before
        /// editing, which are used to record previous servers.
        /// </summary>
        private readonly ConfiguratorServerInfo _configuratorServerInfo;

        public event Action<CommonConfig> ConfigUpdated;
        public event Action ConfigUpdating;

        public ApplyCommonConfigLogic(
            ConfiguratorServerInfo configuratorServerInfo,
            CommonConfig commonConfig,
            IUserInteractiveService userInteractiveService)
        {
            _configuratorServerInfo = configuratorServerInfo;
            _commonConfig = commonConfig;
            _userInteractiveService = userInteractiveService;
        }

        /// <summary>
        /// Runs ApplyConfig on the thread pool. True means both the plan upload and the config save
        /// finished. Any exception that escapes ApplyConfig is logged and turned into false, so the
        /// task does not fault.
        /// </summary>
        public async Task<bool> StartApplyingAsync()
        {
            return await Task.Run(() =>
            {
                try
                {
                    return ApplyConfig();
                }
                catch (Exception exception)
                {
                    Logger.Error(exception, "error while applying config");
                    return false;
                }
            });
        }

        private bool ApplyConfig()
        {
            ConfigUpdating?.Invoke();

            var update = new WaitDialogWithoutAction();
            update.ShowAndRun(3, MultiServersOperationsStrings.PlanSaving, true, "");

            // The credentials read here are reused later for the second provider created in
            // TryUpdateConfigRevIdFromStorage.
            var credentials = _configuratorServerInfo.Credentials;
            var configProvider = new AdvancedConfigProvider(new ServerUrls(credentials.ServerUrl), credentials.AuthInfo);

            // A config without a plan list gets one root plan, so the plan upload below has an
            // entry to work with; the new plan's Id is then overwritten.
            if (_commonConfig.Plans == null)
            {
                _commonConfig.Plans = new List<Plan>();
                PlansConfigProcessor.AddPlan(PlansEditor.RootPlan, _commonConfig);
                _commonConfig.Plans[0].Id = Guid.Empty;
            }

            try
            {
                // Plan images are uploaded before the save because UpdateConfiguratorsPlans
                // rewrites plan ImageIds, and the saved config must carry the new ids.
                UpdateConfiguratorsPlans(configProvider);
            }
            catch (ConfigProviderException exception)
            {
                // A provider error here stops the apply before anything is saved; its message is
                // shown and listeners still receive the config.
                update.Close();
                _userInteractiveService.ShowInfo(exception.Message);
                ConfigUpdated?.Invoke(_commonConfig);
                return false;
            }
            catch (Exception)
            {
                // Other errors close the dialog and notify listeners, then propagate to
                // StartApplyingAsync, which logs them and returns false.
                update.Close();
                ConfigUpdated?.Invoke(_commonConfig);
                throw;
            }

            try
            {
                update.StartLongOperation(MultiServersOperationsStrings.SaveConfig);

                // Previous servers are recorded before the binding check and the save so that they
                // are stored with the config.
                BindCamerasToPreviousServers();
                _commonConfig.CheckChannelBindingsInConfig();
                configProvider.SaveConfig(_commonConfig);

                update.StartLongOperation(MultiServersOperationsStrings.GetSystemIntegrityInfo);
                // The revision refresh does not throw, because its errors are only logged, so a
                // successful save still returns true.
                TryUpdateConfigRevIdFromStorage(_commonConfig, credentials);
            }
            catch (ConfigProviderSaveConfigurationException)
            {
                // This handler is checked first and shows a fixed synchronization message in place
                // of the exception text.
                _userInteractiveService.ShowInfo(ConfigStorage.Errors.ConfigurationSyncronizationError);
                return false;
            }
            catch (ConfigProviderException exception)
            {
                _userInteractiveService.ShowInfo(exception.Message);
                return false;
            }
            catch (GardalorException exception)
            {
                _userInteractiveService.ShowInfo(exception.Message);
                return false;
            }
            finally
            {
                // Runs on success and on each of the three caught failures, and also before any
                // other exception leaves this block.
                update.Close();
                ConfigUpdated?.Invoke(_commonConfig);
            }

            return true;
        }

        /// <summary>
        /// Opens its own provider and reads the storage revision info. If the config's RevId equals
        /// the storage PrevRevId, the RevId, PrevRevId and TimeStamp values are copied from
        /// storage. For example, config RevId 5 and storage RevId 6 with PrevRevId 5 make the
        /// config revision 6 with previous revision 5. Any other combination leaves the config
        /// unchanged.
        /// </summary>
        private static void TryUpdateConfigRevIdFromStorage(CommonConfig updatedCommonConfig, ServerCredentials storageCredentials)
        {
            try
            {
                var configProvider = new AdvancedConfigProvider(new ServerUrls(storageCredentials.ServerUrl), storageCredentials.AuthInfo);
                var configInfo = configProvider.GetStorageConfigInfo();
                if (updatedCommonConfig.RevId == configInfo.PrevRevId)
                {
                    updatedCommonConfig.RevId = configInfo.RevId;
                    updatedCommonConfig.PrevRevId = configInfo.PrevRevId;
                    updatedCommonConfig.TimeStamp = configInfo.TimeStamp;
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception, "TryUpdateConfigRevId");
            }
        }

        /// <summary>
        /// Checks each channel present both in the current bindings and in the bindings captured
        /// before editing. It compares the initially bound server with the server the config now
        /// resolves, and when they differ it records the initial server id as the channel's
        /// previous server. Channels added since loading, channels resolved to no server and
        /// unchanged channels are skipped.
        /// </summary>
        private void BindCamerasToPreviousServers()
        {
            var initialBindings = _configuratorServerInfo.InitialChannelBindings.Bindings;
            foreach (var bindingChannelId in _commonConfig.ChannelsBindings.Keys)
            {
                ChannelBindings bindings;
                var isInitialBindingExist = initialBindings.TryGetValue(bindingChannelId, out bindings);
                if (!isInitialBindingExist)
                    continue;
                var serverFromConfigForChannel = _commonConfig.GetServerByChannel(bindingChannelId);
                if (serverFromConfigForChannel == null)
                    continue;
                var isDifferentServerFromConfig = bindings.ServerId != serverFromConfigForChannel.Id;
                if (!isDifferentServerFromConfig)
                    continue;
                var previousServerId = bindings.ServerId;
                _commonConfig.SavePreviousServerForChannel(bindingChannelId, previousServerId);
            }
        }

        /// <summary>
        /// Builds the image id each plan will use after saving: a pending image in ImagesToSave
        /// maps to its new id, and any other plan keeps its ImageId. For example, plans with
        /// pending image A mapped to A2 and a stored image B give [A2, B].
        /// </summary>
        private void UpdateConfiguratorsPlans(AdvancedConfigProvider configProvider)
        {
            var plansImagesIds = new List<Guid>();
            for (int i = 0; i < _commonConfig.Plans.Count; i++)
            {
                if (PlansConfigProcessor.ImagesToSave.ContainsKey(_commonConfig.Plans[i].ImageId))
                    plansImagesIds.Add(PlansConfigProcessor.ImagesToSave[_commonConfig.Plans[i].ImageId]);
                else
                    plansImagesIds.Add(_commonConfig.Plans[i].ImageId);
            }

            // старые id картинок -> id картинок, которых нет на сервере
            plansImagesIds = configProvider.GetNonExistedPlans(plansImagesIds);
            // A null reply leaves the plans' ImageIds as they are and uploads nothing, but
            // ApplyConfig still goes on to save the config.
            if (plansImagesIds == null)
            {
                Logger.Warning("Error occurred diring asking server for necessary images");
                return;
            }

            // Each pending image the server lacks is uploaded from memory, its plan is switched to
            // the new id, and the id is removed from the missing list so the disk pass below does
            // not send it again. A copy is then written to the local plan image folder under the
            // config id.
            foreach (var imageId in PlansConfigProcessor.ImagesToSave)
            {
                if (plansImagesIds.Contains(imageId.Value))
                {
                    configProvider.SavePlan(PlansConfigProcessor.ImageArrays[imageId.Key], imageId.Value);
                    var index = PlansCommonProcessor.GetPlansIndexByImageId(imageId.Key, _commonConfig.Plans);
                    if (index >= 0)
                    {
                        _commonConfig.Plans[index].ImageId = imageId.Value;
                        plansImagesIds.Remove(imageId.Value);
                    }
                    FileHelper.WriteAllBytes(Path.Combine(ResourcesPath.PlansImagesPathConfigurator, _commonConfig.Id.ToString(), imageId.Value.ToString()), PlansConfigProcessor.ImageArrays[imageId.Key]);
                }
            }
            // Any id still missing is read from that local folder and uploaded, and ids whose read
            // returns null are skipped. In the example, if the server lacks both images, A2 is
            // sent from memory and B from disk.
            for (int i = 0; i < plansImagesIds.Count; i++)
            {
                var image = FileHelper.ReadAllBytes(Path.Combine(ResourcesPath.PlansImagesPathConfigurator, _commonConfig.Id.ToString(), plansImagesIds[i].ToString()));
                if (image != null)
                    configProvider.SavePlan(image, plansImagesIds[i]);
            }
        }
    }
}
