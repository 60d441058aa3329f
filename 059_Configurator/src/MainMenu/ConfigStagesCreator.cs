/*
 * Creates the editor view model for the selected configuration stage through a factory and
 * connects that view model's events to this class's own events. Loading callbacks given to the
 * factory forward to LoadingStarted and LoadingFinished. Camera requests from the servers,
 * automation and video analytics editors all come out as CameraChanged. From a UserGroup it also
 * picks the stage shown first and lists the stages to disable. The automation view model is kept
 * in a field so its handlers can be detached on the next ChangeCurrentEditor call.
 */
using System;
using System.Collections.Generic;
using Gardalor.Config;
using Gardalor.Extensions;
using Configurator.TabAutomation;
using Configurator.TabPermissions;
using Configurator.TabServers;
using Configurator.TabVideoAnalytics;
using Configurator.TabPlans;
using Configurator.Common;
using GUISDK;

namespace Configurator.MainMenu
{
    internal class ConfigStagesCreator : IDisposable
    {
        private readonly IViewModelsFactory _viewModelsFactory;
        private readonly DeviceInfoProvider _deviceInfoProvider;
        /// <summary>
        /// Holds the last automation view model so that its two handlers can be removed when
        /// another editor is created.
        /// </summary>
        private AutomationVm _automationVm;

        public event Action<Guid> CameraChanged;
        public event Action LoadingFinished;
        public event Action LoadingStarted;
        public event Action NewLicenseKeyWasInstalled;
        public event Action GoToVideoAnalyticsRequested;

        public ConfigStagesCreator(DeviceInfoProvider deviceInfoProvider, IViewModelsFactory viewModelsFactory)
        {
            _deviceInfoProvider = deviceInfoProvider;
            _viewModelsFactory = viewModelsFactory;
        }

        public void Dispose()
        {
            CameraChanged = null;
            LoadingFinished = null;
            LoadingStarted = null;
        }

        public ConfigEditorVm ChangeCurrentEditor(ConfigStages currentStage, CommonConfigEditorVm commonConfigEditorVm)
        {
            // Detaches the previous automation view model before a new editor is built, so it
            // stops forwarding requests. The field is not cleared, so later calls detach it again;
            // in C#, removing a handler that is not attached does nothing.
            if (_automationVm != null)
            {
                _automationVm.GoToCameraRequested -= RaiseGoToCameraRequested;
                _automationVm.GoToVideoAnalyticsRequested -= RaiseGoToVideoAnalyticsRequested;
            }

            switch (currentStage)
            {
                case ConfigStages.Channels:
                    // Only the channels editor also gets the loading-started callback; every
                    // created editor gets loading-finished.
                    return _viewModelsFactory.CreateChannelsConfigEditorVm(_deviceInfoProvider, commonConfigEditorVm, RaiseLoadingFinished, RaiseLoadingStarted);
                case ConfigStages.Servers:
                    var serversConfigEditorVm = _viewModelsFactory.CreateServersConfigEditorVm(RaiseLoadingFinished);
                    // Camera changes and license installs raised by the servers editor are passed
                    // on through this class's CameraChanged and NewLicenseKeyWasInstalled.
                    serversConfigEditorVm.CameraChanged += NotifyCameraChanged;
                    serversConfigEditorVm.NewLicenseKeyWasInstalled += RaiseNewLicenseKeyWasInstalled;
                    return serversConfigEditorVm;
                case ConfigStages.Plans:
                    return _viewModelsFactory.CreatePlansEditorVm(RaiseLoadingFinished);
                case ConfigStages.Gis:
                    return _viewModelsFactory.CreateGisEditorVm(RaiseLoadingFinished);
                case ConfigStages.ActiveDirectory:
                    return _viewModelsFactory.CreatePermissionsEditorVm(RaiseLoadingFinished);
                case ConfigStages.ProfileGridTours:
                    return _viewModelsFactory.CreateProfileGridToursEditorVm(RaiseLoadingFinished);
                case ConfigStages.Automation:
                    _automationVm = _viewModelsFactory.CreateAutomationVm(RaiseLoadingFinished, _deviceInfoProvider);
                    _automationVm.GoToCameraRequested += RaiseGoToCameraRequested;
                    _automationVm.GoToVideoAnalyticsRequested += RaiseGoToVideoAnalyticsRequested;
                    return _automationVm;
                case ConfigStages.VideoAnalytics:
                    var vaVm = _viewModelsFactory.CreateVideoAnalyticsVm(RaiseLoadingFinished, _deviceInfoProvider);
                    // The video analytics editor's camera navigation reuses NotifyCameraChanged,
                    // so its channel id reaches CameraChanged subscribers unchanged.
                    vaVm.ToCameraGoing += NotifyCameraChanged;
                    return vaVm;
            }

            // A stage with no case, such as NoRights, yields null, so the caller gets no editor
            // for it.
            return null;
        }

        public void NotifyCameraChanged(Guid channelId)
        {
            CameraChanged?.Invoke(channelId);
        }

        /// <summary>
        /// Channels wins when the group may configure channels. Servers is used only when it may
        /// not, and NoRights when it may configure neither.
        /// </summary>
        public ConfigStages GetDefaultEditorStageForUser(UserGroup userGroup)
        {
            var canEditChannel = userGroup.CanConfigureChannels;
            if (!userGroup.CanConfigureServers && !canEditChannel)
            {
                return ConfigStages.NoRights;
            }

            if (!canEditChannel)
            {
                return ConfigStages.Servers;
            }

            return ConfigStages.Channels;
        }

        /// <summary>
        /// A group that is not a junior admin gets an empty list, with every stage enabled. A
        /// junior admin always loses Plans and ActiveDirectory. For example, one who may configure
        /// channels but not servers gets [Servers, Plans, ActiveDirectory].
        /// </summary>
        public List<ConfigStages> GetDisabledStagesForUserGroup(UserGroup userGroup)
        {
            var unavailableStages = new List<ConfigStages>();
            if (!userGroup.IsJuniorAdmin)
            {
                return unavailableStages;
            }

            if (!userGroup.CanConfigureChannels)
            {
                unavailableStages.Add(ConfigStages.Channels);
                unavailableStages.Add(ConfigStages.ProfileGridTours);
                unavailableStages.Add(ConfigStages.Automation);
                unavailableStages.Add(ConfigStages.VideoAnalytics);
            }
            if (!userGroup.CanConfigureServers)
            {
                unavailableStages.Add(ConfigStages.Servers);
            }

            unavailableStages.Add(ConfigStages.Plans);
            unavailableStages.Add(ConfigStages.ActiveDirectory);

            return unavailableStages;
        }

        private void RaiseLoadingFinished()
        {
            LoadingFinished?.Invoke();
        }

        private void RaiseLoadingStarted()
        {
            LoadingStarted?.Invoke();
        }

        private void RaiseNewLicenseKeyWasInstalled()
        {
            NewLicenseKeyWasInstalled?.Invoke();
        }


        private void RaiseGoToVideoAnalyticsRequested()
        {
            GoToVideoAnalyticsRequested?.Invoke();
        }

        private void RaiseGoToCameraRequested()
        {
            // An automation go-to-camera request carries no channel, so it is raised as
            // CameraChanged with Guid.Empty, which subscribers can tell apart from a real channel
            // id.
            CameraChanged?.Invoke(Guid.Empty);
        }
    }
}
