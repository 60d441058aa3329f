/*
 * Serves as the view model of the automation tab. The constructor keeps the shared configuration,
 * builds a security-object view model from it and then invokes the finish-loading callback.
 * Selecting a camera node in the channel tree builds new view models for that channel's basic
 * camera settings, scheduled tasks, scenarios and external systems. Navigation requests from the
 * schedule wizard provider and from the security-object view model are forwarded through this
 * class's own two events. Selection is meant to enter through SelectionChanged, which sets
 * SelectedItem first and then fills the camera panes.
 */
#region

using System;
using Gardalor;
using Gardalor.Action_;
using Gardalor.Config;
using Configurator.Common;
using Configurator.TabAutomation.ExternalSystems;
using Configurator.TabAutomation.TabScenario;
using Configurator.TabAutomation.TabSchedule;
using Configurator.TabCameras;
using Configurator.TabCameras.CommonConfigLogic;
using Configurator.TabCameras.TabAnalyze;
using GUISDK;
using GUISDK.GuiEngine;

#endregion

namespace Configurator.TabAutomation
{
    internal class AutomationVm : ConfigEditorVm, IDisposable
    {
        /// <summary>
        /// Callback passed in by the creator; it may be null and is invoked at the end of the
        /// constructor, after AutomationVmForSecObject exists.
        /// </summary>
        public Action FinishLoading { get; private set; }

        private readonly IActionSettingsControlFactory _actionSettingsControlFactory;
        private readonly IUserInteractiveService _userInteractiveService;

        private readonly DeviceInfoProvider _deviceInfoProvider;

        private readonly IPluginSettings _pluginSettings;
        private readonly IPluginClientToolSet _pluginClientToolSet;
        private readonly bool _canUserModifyCameras;

        /// <summary>
        /// Created once in the constructor and passed to every ScheduledTaskSettingsVm built in
        /// FillSecChannel, so its analytics navigation subscription is made only once.
        /// </summary>
        private ScheduleWizardProvider _scheduleWizardProvider;

        public event Action GoToCameraRequested;
        public event Action GoToVideoAnalyticsRequested;

        public AutomationVm(CommonConfig config, IActionSettingsControlFactory actionSettingsControlFactory,
            DeviceInfoProvider deviceInfoProvider, IWindowPresenter windowPresenter,
            IPluginSettings pluginSettings, IUserInteractiveService userInteractiveService, IPluginClientToolSet pluginClientToolSet, Action finishLoading, bool canUserModifyCameras)
        {
            FinishLoading = finishLoading;
            _actionSettingsControlFactory = actionSettingsControlFactory;
            _deviceInfoProvider = deviceInfoProvider;
            _pluginSettings = pluginSettings;
            _pluginClientToolSet = pluginClientToolSet;
            _canUserModifyCameras = canUserModifyCameras;

            _userInteractiveService = userInteractiveService;
            _scheduleWizardProvider = new ScheduleWizardProvider();
            _scheduleWizardProvider.GoToVideoAnalyticsRequested += RaiseGoToVideoAnalyticsRequested;

            CommonConfig = config;
            AutomationVmForSecObject = new AutomationVmForSecObject(config, actionSettingsControlFactory, windowPresenter, userInteractiveService, _pluginClientToolSet, canUserModifyCameras);
            FinishLoading?.Invoke();
        }

        public CommonConfig CommonConfig { get; }

        public AutomationVmForSecObject AutomationVmForSecObject
        {
            get { return NotifyPropertyGet(() => AutomationVmForSecObject); }
            // Before replacing the instance, detaches both navigation handlers from the old one so
            // it no longer forwards requests. The new value is subscribed without a null check, so
            // assigning null would throw.
            private set
            {
                if (AutomationVmForSecObject != null)
                {
                    AutomationVmForSecObject.GoToVideoAnalyticsRequested -= RaiseGoToVideoAnalyticsRequested;
                    AutomationVmForSecObject.GoToCameraRequested -= GoToCamera;
                }

                NotifyPropertySet(() => AutomationVmForSecObject, value);
                AutomationVmForSecObject.GoToVideoAnalyticsRequested += RaiseGoToVideoAnalyticsRequested;
                AutomationVmForSecObject.GoToCameraRequested += GoToCamera;
            }
        }

        public string SelectedItemName
        {
            get { return NotifyPropertyGet(() => SelectedItemName); }
            private set { NotifyPropertySet(() => SelectedItemName, value); }
        }

        public ChannelTreeViewModel SelectedItem
        {
            get { return NotifyPropertyGet(() => SelectedItem); }
            // Stores the node, hands it on to AutomationVmForSecObject and derives the header text
            // from its description. The value must not be null, because value.Description is read.
            set
            {
                NotifyPropertySet(() => SelectedItem, value);

                AutomationVmForSecObject.SelectedItem = value;

                SelectedItemName = ChannelAndObjectNameFitter.TrimObjectNameForHeader(value.Description);
            }
        }

        public ScenarioListVm ScenarioListVm
        {
            get { return NotifyPropertyGet(() => ScenarioListVm); }
            private set { NotifyPropertySet(() => ScenarioListVm, value); }
        }

        public ScheduledTaskSettingsVm ScheduledTaskSettingsVm
        {
            get { return NotifyPropertyGet(() => ScheduledTaskSettingsVm); }
            private set { NotifyPropertySet(() => ScheduledTaskSettingsVm, value); }
        }

        public BasicCameraSettingsVm BasicCameraSettingsVm
        {
            get { return NotifyPropertyGet(() => BasicCameraSettingsVm); }
            private set { NotifyPropertySet(() => BasicCameraSettingsVm, value); }
        }

        public ExternalSystemsVm ExternalSystemsVm
        {
            get { return NotifyPropertyGet(() => ExternalSystemsVm); }
            private set { NotifyPropertySet(() => ExternalSystemsVm, value); }
        }

        public void Dispose()
        {

        }

        #region Public methods

        /// <summary>
        /// Header and security-object selection are updated for every node type. Only camera nodes
        /// rebuild the per-channel panes, so after selecting another node type the panes still show
        /// the last camera.
        /// </summary>
        public void SelectionChanged(ChannelTreeViewModel item)
        {
            SelectedItem = item;

            if (item.TreeItemType == TreeItemType.Camera)
                FillSecChannel(item);
        }

        #endregion

        private void GoToCamera()
        {
            GoToCameraRequested?.Invoke();
        }

        private void RaiseGoToVideoAnalyticsRequested()
        {
            GoToVideoAnalyticsRequested?.Invoke();
        }

        /// <summary>
        /// Looks up the channel by the node's description Id. If no channel is found it returns
        /// early, and every pane keeps its previous view model.
        /// </summary>
        private void FillSecChannel(ChannelTreeViewModel item)
        {
            var id = item.Description.Id;

            var ch = CommonConfig.ChannelsConfig.GetChannel(id);
            if (ch == null)
            {
                return;
            }

            // Wraps the channel together with the whole config. Its connection, motion detection,
            // general and event processor parts feed the view models built below.
            var settings = new ChannelSettings(ch, CommonConfig);

            var basicSettings = new ChannelBasicSettings(ch);
            BasicCameraSettingsVm = new BasicCameraSettingsVm(false, settings.ChannelConnectionSettings,
                settings.ChannelMotionDetectionSettings, _deviceInfoProvider, basicSettings);

            // Flags a missing device model when the chosen device type id is Guid.Empty, for
            // example on a camera whose model was never set.
            BasicCameraSettingsVm.ModelNotSelected = BasicCameraSettingsVm.DevTypeId == Guid.Empty;

            var serverActionTypeProvider = new ServerActionTypeProvider();
            var scheduledTaskSettings = new ChannelScheduledTaskSettings(ch);
            ScheduledTaskSettingsVm = new ScheduledTaskSettingsVm(scheduledTaskSettings, _scheduleWizardProvider,
                serverActionTypeProvider, _actionSettingsControlFactory, ch, _pluginClientToolSet, _canUserModifyCameras, _userInteractiveService);

            // The general settings are cast to ChannelSettingsBase, which the scenario list
            // constructor expects; a different runtime type would throw InvalidCastException.
            ScenarioListVm = new ScenarioListVm((ChannelSettingsBase)settings.ChannelGeneralSettings, CommonConfig, _canUserModifyCameras, _userInteractiveService);

            var eventProcessorsProvider = new EventProcessorsProvider();

            // Read from BasicCameraSettingsVm, as is IsPersee below. The basic settings view model
            // must therefore be built before ExternalSystemsVm.
            var specRecordEnabledOnScheduler = BasicCameraSettingsVm.IsSpecialRecorderLicenseActive;

            // The server that owns this channel is resolved from the channel id and passed to the
            // external systems view model.
            var server = CommonConfig.GetServerByChannel(ch.Id);
            ExternalSystemsVm = new ExternalSystemsVm(settings.ChannelEventProcessorsSettings, _pluginSettings,
                eventProcessorsProvider, BasicCameraSettingsVm.IsPersee, specRecordEnabledOnScheduler, _canUserModifyCameras, server);


        }
    }
}
