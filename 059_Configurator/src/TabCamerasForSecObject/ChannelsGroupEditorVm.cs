/*
 * Drives a dialog that edits the settings of all channels of one security object at once.
 * CreateChannelSettingsEditorVm builds the editor tree over deep copies of the channels the
 * current user may modify. It must run before OK can be enabled. On OK, TryProcessOkAsync may
 * first ask for confirmation about disabled features. It then writes the copies back onto the live
 * channels on a background task, applies permission changes and refreshes each channel's test and
 * validation status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Config;
using Configurator.MainMenu;
using Configurator.TabCameras;
using Configurator.TabCameras.TestConnection;
using Configurator.TabCamerasForSecObject.CommonConfigLogic;
using GUISDK.GuiEngine;
using Localization.Strings.Configurator;
using ViewModelWithOkCancelOptions = GUISDK.GuiEngine.ViewModelWithOkCancelOptions;

namespace Configurator.TabCamerasForSecObject
{
    [View(typeof(ChannelsGroupEditor))]
    class ChannelsGroupEditorVm : ViewModelWithOkCancelOptions
    {
        readonly CommonConfig _commonConfig;
        readonly SecObject _secObj;
        readonly IAccessRightProvider _accessProvider;
        readonly DeviceInfoProvider _deviceInfoProvider;
        readonly IChannelsTestingStatusStorage _channelsTestingStatusStorage;
        readonly ICamerasViewModelsFactory _camerasViewModelsFactory;
        readonly Common.IChannelServerProvider _channelServerProvider;
        readonly Common.IPlatformDisabledFeaturesDialogPresenter _disabledFeaturesDialogPresenter;
        /// <summary>
        /// Set by the TestableSettingsChanged handler and never cleared. One change anywhere in the
        /// session therefore resets the test status of every channel on OK.
        /// </summary>
        bool _testableSettingsWasChanged;
        /// <summary>
        /// Deep copies that the editors change. Only channels the current user may modify are
        /// included.
        /// </summary>
        readonly List<SecChannel> _channelsForModify = new List<SecChannel>();
        /// <summary>
        /// The live channels of the object, all of them regardless of rights. GroupEditorApplier
        /// writes into these, and both status updates iterate over them.
        /// </summary>
        readonly List<SecChannel> _originalChannels = new List<SecChannel>();
        /// <summary>
        /// Built in CreateChannelSettingsEditorVm from the copies and passed to the applier on OK;
        /// it is null until then.
        /// </summary>
        ObjectSettings _objectSettings;



        public ChannelsGroupEditorVm(CommonConfig commonConfig, SecObject secObj, IAccessRightProvider accessProvider,
            DeviceInfoProvider deviceInfoProvider, string title, IChannelsTestingStatusStorage channelsTestingStatusStorage,
            ICamerasViewModelsFactory camerasViewModelsFactory, Common.IChannelServerProvider channelServerProvider,
            Common.IPlatformDisabledFeaturesDialogPresenter disabledFeaturesDialogPresenter)
            : base(title, "")
        {
            // Stays true until CreateChannelSettingsEditorVm finishes, so the view can show a
            // loading state while the editor is built.
            IsLoading = true;
            _commonConfig = commonConfig;
            _secObj = secObj;
            _accessProvider = accessProvider;
            _deviceInfoProvider = deviceInfoProvider;
            _channelsTestingStatusStorage = channelsTestingStatusStorage;
            _camerasViewModelsFactory = camerasViewModelsFactory;
            _channelServerProvider = channelServerProvider;
            _disabledFeaturesDialogPresenter = disabledFeaturesDialogPresenter;
        }


        public ChannelSettingsEditorVm ChannelSettingsEditorVm
        {
            get { return NotifyPropertyGet(() => ChannelSettingsEditorVm); }
            private set { NotifyPropertySet(() => ChannelSettingsEditorVm, value); }
        }

        public string ChannelsCountInfoText
        {
            get { return NotifyPropertyGet(() => ChannelsCountInfoText); }
            private set { NotifyPropertySet(() => ChannelsCountInfoText, value); }
        }

        public bool IsLoading
        {
            get { return NotifyPropertyGet(() => IsLoading); }
            private set { NotifyPropertySet(() => IsLoading, value); }
        }

        public bool IsApplying
        {
            get { return NotifyPropertyGet(() => IsApplying); }
            private set
            {
                NotifyPropertySet(() => IsApplying, value);
                // Cancel availability depends on IsApplying, so the command state is refreshed
                // whenever the flag changes.
                NotifyCanCancelChanged();
            }
        }

        /// <summary>
        /// Expects a single call per instance. Both lists are appended to and the event is
        /// subscribed without clearing, so a second call would duplicate channels and handlers.
        /// </summary>
        public void CreateChannelSettingsEditorVm()
        {
            var allChannels = _secObj.GetAllChannels();
            _originalChannels.AddRange(allChannels);
            foreach (var channelSec in allChannels)
            {
                if (_accessProvider.CanCurrentUserModifyChannelSettings(channelSec.Id))
                    _channelsForModify.Add(channelSec.DeepCopy());
            }

            _objectSettings = new ObjectSettings(_channelsForModify, _secObj.Name, _deviceInfoProvider, _commonConfig, _channelServerProvider);
            // The count reflects only modifiable channels. For example, an object with five
            // channels of which the user may modify three shows 3.
            ChannelsCountInfoText = string.Format(Localization.Strings.Configurator.ChannelsGroupEditor.ChannelsForEditing, _channelsForModify.Count);
            var channelsIds = _channelsForModify.Select(channel => channel.Id).ToList();
            // Feature answers come from every channel of the object, not only the editable copies.
            // The permissions below are keyed by the editable ids only.
            var objectFeaturesInfoProvider = new ObjectFeaturesInfoProvider(allChannels, _deviceInfoProvider);
            var multiPermissionsToOneChannelSettings = new MultiPermissionsToOneChannelSettings(channelsIds, _commonConfig);
            var oneChannelConnectionFeatures = new OneChannelConnectionFeatures(_deviceInfoProvider);
            var multiChannelBasicSettings = new MultiChannelBasicSettings(_channelsForModify, oneChannelConnectionFeatures, _deviceInfoProvider);
            var basicCameraSettingsVm =
                new BasicCameraSettingsVm(true, _objectSettings.ChannelConnectionSettings, _objectSettings.ChannelMotionDetectionSettings,
                    _deviceInfoProvider, multiChannelBasicSettings);
            ChannelSettingsEditorVm = _camerasViewModelsFactory.CreateChannelSettingsEditorVm(basicCameraSettingsVm, _objectSettings,
                multiPermissionsToOneChannelSettings, objectFeaturesInfoProvider, _accessProvider, ChannelsCountInfoText);
            ChannelSettingsEditorVm.InitViewModels();
            // Subscribing after InitViewModels means changes raised during initialisation do not
            // set the testable flag.
            ChannelSettingsEditorVm.TestableSettingsChanged += ChannelSettingsEditorVmOnTestableSettingsChanged;
            IsLoading = false;
        }

        void ChannelSettingsEditorVmOnTestableSettingsChanged()
        {
            _testableSettingsWasChanged = true;
        }

        protected override bool CanProcessOk(object o)
        {
            if (IsApplying)
                return false;
            // False while the editor is not yet created: the null-conditional yields null, and
            // null == true is false.
            return ChannelSettingsEditorVm?.AreSettingsCorrect() == true;
        }

        protected override bool CanProcessCancel(object o)
        {
            return !IsApplying;
        }

        protected override async Task<bool> TryProcessOkAsync()
        {
            // Both flags are raised before the confirmation dialog, which disables OK and Cancel
            // for the whole apply.
            IsLoading = true;
            IsApplying = true;
            var generalServer = ChannelSettingsEditorVm?.ConnectionSettingsVm?.MainChannelSettingsVm?.ServersBindingSelectorVm?.SelectedGeneralServer;
            // Confirmation is asked only when a general server is selected. Declining resets both
            // flags and returns false.
            if (generalServer != null)
            {
                bool idDlgOk = _disabledFeaturesDialogPresenter.ShowFeaturesDisablingConfirmDialog(_channelsForModify, generalServer.ServerId);
                if (!idDlgOk)
                {
                    IsLoading = false;
                    IsApplying = false;
                    return false;
                }
            }

            // Applying runs on a thread-pool task. An exception in any step is logged and not
            // rethrown, the remaining steps in the block are skipped, and the method still returns
            // true.
            await Task.Run(
                () =>
                {
                    try
                    {
                        GroupEditorApplier.ApplyNewSettings(_originalChannels, _channelsForModify, _accessProvider, _objectSettings);
                        ChannelSettingsEditorVm.ApplyChangesForPermissions();
                        if (_testableSettingsWasChanged)
                        {
                            // Every original channel is reset, including those the user could not
                            // modify.
                            foreach (var secChannel in _originalChannels)
                                _channelsTestingStatusStorage.ChangeChannelTestingStatus(secChannel.Id, ChannelConnectionTestStatus.NotYetRun);
                        }

                        UpdateSubChannelState();
                    }
                    catch (Exception e)
                    {
                        LoggerFactory.LogException(e, "error while apply settings on all channels");
                    }
                });
            IsLoading = false;
            IsApplying = false;
            return true;
        }

        /// <summary>
        /// Asks the status storage to recompute validation for every live channel of the object
        /// once the new settings are written.
        /// </summary>
        void UpdateSubChannelState()
        {
            foreach (var secChannel in _originalChannels)
            {
                _channelsTestingStatusStorage.UpdateChannelValidationStatus(secChannel.Id);
            }
        }
    }
}
