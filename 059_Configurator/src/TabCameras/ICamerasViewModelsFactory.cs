/*
 * Creates the view models behind the camera settings screens. Most factory methods receive the
 * shared BasicCameraSettingsVm together with an IDeviceInfoProvider. The channel-level tab editors
 * also take the IChannelSettings aggregate, so the same channel settings object can be handed to
 * each tab's view model. Factories whose editors depend on user permissions additionally receive
 * an IAccessRightProvider.
 */
using System.Windows;
using System.Windows.Controls;
using Gardalor;
using Gardalor.Config;
using Configurator.Common;
using Configurator.SettingsValidator.Connection;
using Configurator.TabCameras.TabAnalyze;
using Configurator.TabCameras.TabArchive;
using Configurator.TabCameras.TabCameraBuiltInAnalysts;
using Configurator.TabCameras.TabConnection;
using Configurator.TabCameras.TabMotionDetection;
using Configurator.TabCameras.TestConnection;
using Configurator.TabPermissions;
using Configurator.TabCameras.CommonConfigLogic;
using Configurator.MainMenu;
using Configurator.TabCameras.NetworkPortsSetup;
using Configurator.TabCamerasForSecObject;
using Gardalor.PlatformDependent;

namespace Configurator.TabCameras
{
    internal interface ICamerasViewModelsFactory
    {
        /// <summary>
        /// Unlike most factories here, this one takes no device info provider, and its permission
        /// data comes from IPermissionsToOneChannelSettings rather than from IChannelSettings.
        /// </summary>
        GroupsPermissionsToOneChannelEditorVm CreateGroupsPermissionsToOneChannelEditorVm(
            bool applyChangesImmidiate, 
            BasicCameraSettingsVm basicCameraSettingsVm, 
            IPermissionsToOneChannelSettings permissionsToOneChannelSettings);
        /// <summary>
        /// Takes a ChannelTestValidator in addition to the usual channel settings, basic view model
        /// and device info.
        /// </summary>
        ChannelConnectionTestingVm CreateChannelConnectionTestingVm(
            IChannelSettings channelSettings,
            ChannelTestValidator testingValidator,
            BasicCameraSettingsVm basicCameraSettingsVm,
            IDeviceInfoProvider deviceInfoProvider);

        /// <summary>
        /// Receives IAccessRightProvider, whose per-channel checks report what the current user may
        /// modify.
        /// </summary>
        MotionDetectionSettingsVm CreateMotionDetectionSettingsVm(
            IChannelSettings channelSettings, BasicCameraSettingsVm basicCameraSettingsVm,
            IDeviceInfoProvider deviceInfoProvider, IAccessRightProvider accessRightProvider);
        /// <summary>
        /// The archive editor receives no access rights provider, unlike the motion detection and
        /// connection editors.
        /// </summary>
        ArchiveSettingsEditorVm CreateArchiveSettingsEditorVm(IChannelSettings channelSettings,
            BasicCameraSettingsVm basicCameraSettingsVm, 
            IDeviceInfoProvider deviceInfoProvider);
        /// <summary>
        /// Like the motion detection factory, this one takes IAccessRightProvider alongside the
        /// channel settings.
        /// </summary>
        ConnectionSettingsVm CreateConnectionSettingsVm(IChannelSettings channelSettings,
            BasicCameraSettingsVm basicCameraSettingsVm, 
            IDeviceInfoProvider deviceInfoProvider, IAccessRightProvider accessRightProvider);
        /// <summary>
        /// The analyze editor takes no access rights provider, matching the archive editor's
        /// parameter set.
        /// </summary>
        ChannelAnalyzeSettingsVm CreateChannelAnalyzeSettingsVm(
            IChannelSettings channelSettings, 
            BasicCameraSettingsVm basicCameraSettingsVm,
            IDeviceInfoProvider deviceInfoProvider
            );

        /// <summary>
        /// Built from a SecObject rather than from IChannelSettings, and without the basic camera
        /// settings view model.
        /// </summary>
        ObjectInfoVm CreateObjectInfoVm(SecObject secObj, IDeviceInfoProvider channelDeviceInfoProvider, IAccessRightProvider accessProvider);
        
        /// <summary>
        /// Group editor for a SecObject, which takes neither IChannelSettings nor the basic view
        /// model; title is passed in as a plain string.
        /// </summary>
        ChannelsGroupEditorVm CreateChannelsGroupEditorVm(
            SecObject secObj, 
            IAccessRightProvider accessProvider,
            IDeviceInfoProvider deviceInfoProvider, string title);

        /// <summary>
        /// The aggregating editor receives every dependency the per-tab factories use.
        /// channelsCountInfoText defaults to null when the caller supplies no count text.
        /// </summary>
        ChannelSettingsEditorVm CreateChannelSettingsEditorVm(
            BasicCameraSettingsVm basicCameraSettingsVm,
            IChannelSettings channelSettings,
            IPermissionsToOneChannelSettings permissionsToOneChannelSettings,
            IDeviceInfoProvider deviceInfoProvider,
            IAccessRightProvider accessRightProvider,
            string channelsCountInfoText = null);

        /// <summary>
        /// The washer, I/O, PTZ and sound factories share one signature and read only
        /// IChannelConnectionSettings, not the whole IChannelSettings.
        /// </summary>
        WasherSettingsVm CreateWasherSettingsVm(
            IDeviceInfoProvider deviceInfoProvider, IChannelConnectionSettings channelConnectionSettings,
            BasicCameraSettingsVm basicCameraSettingsVm);
        
        IoSettingsVm CreateIoSettingsVm(
            IDeviceInfoProvider deviceInfoProvider, IChannelConnectionSettings channelConnectionSettings,
            BasicCameraSettingsVm basicCameraSettingsVm);

        PtzSettingsVm CreatePtzSettingsVm(
            IDeviceInfoProvider deviceInfoProvider, IChannelConnectionSettings channelConnectionSettings,
            BasicCameraSettingsVm basicCameraSettingsVm);

        SoundSettingsVm CreateSoundSettingsVm(
            IDeviceInfoProvider deviceInfoProvider, IChannelConnectionSettings channelConnectionSettings,
            BasicCameraSettingsVm basicCameraSettingsVm);

        /// <summary>
        /// Takes the server bindings, connection, time zone and stream editor parts one by one,
        /// although IChannelSettings exposes each of them as a property.
        /// </summary>
        MainChannelSettingsVm CreateMainChannelSettingsVm(
            IChannelToServersBinding channelToServersBinding,
            IDeviceInfoProvider deviceInfoProvider,
            IChannelConnectionSettings channelConnectionSettings,
            IChannelTimeZoneSettings channelTimeZoneSettings,
            ICameraStreamsSettingsEditor cameraStreamsSettingsEditor,
            BasicCameraSettingsVm basicCameraSettingsVm,
            IAccessRightProvider accessRightProvider);

        /// <summary>
        /// The parameter named channelAnalyticsSettings is typed IChannelSettings, so the whole
        /// aggregate is passed, not only its analytics part.
        /// </summary>
        CameraBuiltInAnalystsSettingsVm CreateCameraBuiltInAnalystsSettingsVm(
            IDeviceInfoProvider deviceInfoProvider,
            BasicCameraSettingsVm basicCameraSettingsVm,
            IChannelSettings channelAnalyticsSettings);
    }
}
