/*
 * View model for the light face-recognition settings dialog. The constructor unpacks the general
 * settings and the channel settings into bindable properties and child editors, using defaults
 * where either part is missing, then starts a background module-state query. GetSettings reads the
 * current property values back into a new PluginSettings. That method serves both the final save
 * and the remote database connection check. Server calls go through the settings host on
 * background tasks. Their outcome is shown through ErrorMessage, IsErrorOccured and CheckDbResult.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using System.Collections.ObjectModel;
using Gardalor.Analysis;
using FaceRecognition.Client.Common;

using FaceRecognition.Commands;
using GUISDK;
using GUISDK.Controls;
using GUISDK.Helpers;
using FaceRecognition.Settings;
using Localization;
using Math = System.Math;

namespace FaceRecognition.Client.Configurator.Light
{
    class LightSettingsVm : BaseViewModel
    {
        /// <summary>
        /// The host is the only channel to the server; it is used for the module-state query, the
        /// connection check and the host settings handed to the zone editor.
        /// </summary>
        private readonly ISettingsHost _settingsHost;
        private readonly CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// Every bound value is filled here, so the window can bind as soon as it is made the
        /// DataContext.
        /// </summary>
        public LightSettingsVm(PluginSettings settings, ISettingsHost settingsHost, Guid channelId)
        {
            _settingsHost = settingsHost;
            _cancellationTokenSource = new CancellationTokenSource();
            // Both dropdown sources list every value of their enum, boxed as objects.
            Sensitivity = AssignItems(typeof(FaceDetectorSenstivity));
            TimePresets = AssignItems(typeof(FaceTimePreset));
            // A missing general part is replaced by a new GeneralSettings, and a missing channel
            // part by the light defaults, so an unconfigured channel still opens.
            var generalSettings = (GeneralSettings)settings.generalSettings ?? new GeneralSettings();
            var settingForChannel = (LightFaceChannelSettings)settings.channelSpecificSettings ??
                                    LightFaceChannelSettings.GetDefaultSettings();
            MinMaxSizeEditorVm = new MinMaxSizeEditorVm(channelId, settingForChannel.MinObjectSize,
                settingForChannel.MaxObjectSize, true, 400, 470, true);
            // With no saved zone, a ZoneBase built with (40, 30) is used; the zone editor always
            // receives exactly one zone.
            var recMap = settingForChannel.Zone ?? new ZoneBase(40, 30);
            var zones = new Collection<ZoneBase> {recMap};
            ZoneEditorVm = new ZoneEditorVm(channelId, zones, 1);
            // The stored threshold is rounded half-to-even to an int for the editor, so 82.5
            // becomes 82, 83.5 becomes 84 and 82.6 becomes 83.
            UnknownFaceThreshold = (int)Math.Round(settingForChannel.UnknownFaceThreshold);
            MinTrajLengthForAnalysis = settingForChannel.MinTrajLenForAnalyse;
            DetectorSenstivity = settingForChannel.FaceDetectorSenstivity;
            TimeBetweenDetections = settingForChannel.TimeBetweenDetections;
            IsDbDedicated = generalSettings.IsDedicated;
            IpAddress = generalSettings.IpAddress;
            Port = generalSettings.Port;
            User = generalSettings.User;
            Password = generalSettings.Password;
            // The host's settings tree becomes the root description for the work-time zone
            // editors.
            var hostSettings = _settingsHost.GetChannelSettingsInfo().HostSettings;
            WorkTimeTrackingZonesSettingsVm = new WorkTimeTrackingZonesSettingsVm(generalSettings.WorkTimeZones, hostSettings, ClientFaceUtils.LightAnalystId);
            // Only Windows sets the flag; GetSettings writes every false flag back as Linux, so
            // any other saved OS type turns into Linux on save.
            IsRemoteServerWindows = generalSettings.OSType == OSType.Windows;
            DbId = settingForChannel.DbId;
            // The database id field is shown only when the channel already has an id saved.
            IsDbIdVisible = !string.IsNullOrEmpty(settingForChannel.DbId);
            CheckDbResult = "";
            // The task is started but not awaited, so the constructor returns first and the error
            // properties change later when the server answers.
            CheckModuleState();
        }

        /// <summary>
        /// These bounds are exposed for binding only; GetSettings does not clamp values to them.
        /// </summary>
        public int MinRecognitionSensitivityThreshold => 70;
        public int MaxRecognitionSensitivityThreshold => 99;
        public int MinTrajectoryLength => 1;
        public int MaxTrajectoryLength => 5;

        public ObservableCollection<object> Sensitivity
        {
            get;
        }

        public ObservableCollection<object> TimePresets
        {
            get;
        }

        public WorkTimeTrackingZonesSettingsVm WorkTimeTrackingZonesSettingsVm { get; }

        public MinMaxSizeEditorVm MinMaxSizeEditorVm { get; }

        public ZoneEditorVm ZoneEditorVm { get; }
        /// <summary>
        /// Every bindable value is stored and change-notified through BaseViewModel's
        /// NotifyPropertyGet/NotifyPropertySet, keyed by the property expression.
        /// </summary>
        public int UnknownFaceThreshold
        {
            get { return NotifyPropertyGet(() => UnknownFaceThreshold); }
            set { NotifyPropertySet(() => UnknownFaceThreshold, value); }
        }

        public FaceDetectorSenstivity DetectorSenstivity
        {
            get { return NotifyPropertyGet(() => DetectorSenstivity); }
            set { NotifyPropertySet(() => DetectorSenstivity, value); }
        }

        public int MinTrajLengthForAnalysis
        {
            get { return NotifyPropertyGet(() => MinTrajLengthForAnalysis); }
            set { NotifyPropertySet(() => MinTrajLengthForAnalysis, value); }
        }
        public bool IsDbDedicated
        {
            get { return NotifyPropertyGet(() => IsDbDedicated); }
            set { NotifyPropertySet(() => IsDbDedicated, value); }
        }
        public string IpAddress
        {
            get { return NotifyPropertyGet(() => IpAddress); }
            set { NotifyPropertySet(() => IpAddress, value); }
        }
        public int Port
        {
            get { return NotifyPropertyGet(() => Port); }
            set { NotifyPropertySet(() => Port, value); }
        }
        public string User
        {
            get { return NotifyPropertyGet(() => User); }
            set { NotifyPropertySet(() => User, value); }
        }
        public string Password
        {
            get { return NotifyPropertyGet(() => Password); }
            set { NotifyPropertySet(() => Password, value); }
        }
        /// <summary>
        /// Empty after construction and after any address edit; the window fills it with the text
        /// returned by CheckDbConnectionAsync.
        /// </summary>
        public string CheckDbResult
        {
            get { return NotifyPropertyGet(() => CheckDbResult); }
            set { NotifyPropertySet(() => CheckDbResult, value); }
        }
        public FaceTimePreset TimeBetweenDetections
        {
            get { return NotifyPropertyGet(() => TimeBetweenDetections); }
            set { NotifyPropertySet(() => TimeBetweenDetections, value); }
        }

        /// <summary>
        /// ErrorMessage and IsErrorOccured are written only by CheckModuleState.
        /// </summary>
        public string ErrorMessage
        {
            get { return NotifyPropertyGet(() => ErrorMessage); }
            set { NotifyPropertySet(() => ErrorMessage, value); }
        }

        public bool IsErrorOccured
        {
            get { return NotifyPropertyGet(() => IsErrorOccured); }
            set { NotifyPropertySet(() => IsErrorOccured, value); }
        }

        public bool IsRemoteServerWindows
        {
            get { return NotifyPropertyGet(() => IsRemoteServerWindows); }
            set { NotifyPropertySet(() => IsRemoteServerWindows, value); }
        }
        public string DbId
        {
            get { return NotifyPropertyGet(() => DbId); }
            set { NotifyPropertySet(() => DbId, value); }
        }
        public bool IsDbIdVisible
        {
            get { return NotifyPropertyGet(() => IsDbIdVisible); }
            set { NotifyPropertySet(() => IsDbIdVisible, value); }
        }

        /// <summary>
        /// Builds new settings objects from the current UI state and never modifies the settings
        /// passed to the constructor.
        /// </summary>
        public PluginSettings GetSettings()
        {
            // The boolean flag is turned back into the OSType enum.
            var os = IsRemoteServerWindows ? OSType.Windows : OSType.Linux;
            var settingForChannel = new LightFaceChannelSettings(MinMaxSizeEditorVm.RelativeRectMin,
                MinMaxSizeEditorVm.RelativeRectMax, ZoneEditorVm.SelectedZone, UnknownFaceThreshold, MinTrajLengthForAnalysis, DetectorSenstivity, TimeBetweenDetections, DbId);
            var generalSettings = new GeneralSettings
            {
                IsDedicated = IsDbDedicated,
                IpAddress = IpAddress,
                Port = Port,
                User = User,
                Password = Password,
                OSType = os,
                WorkTimeZones = WorkTimeTrackingZonesSettingsVm.GetWorkTimeZones()
            };

            return new PluginSettings
            {
                generalSettings = generalSettings,
                channelSpecificSettings = settingForChannel
            };
        }

        /// <summary>
        /// Clears the last connection check result, so an outcome that belonged to the old address
        /// is not left on screen after an edit.
        /// </summary>
        public void FirebirdConfigChanged()
        {
            _cancellationTokenSource.Token.ThrowIfCancellationRequested();
            CheckDbResult = "";
        }

        /// <summary>
        /// The blocking host call runs on the thread pool. Only an exact true counts as success;
        /// false, null or a non-bool answer all report that the server is not available.
        /// </summary>
        private async Task<string> CheckDbConnectionAction(GeneralSettings settings)
        {
            var cmd = new CheckRemoteDbConnCommand(settings);
            var result = await Task<bool?>.Run(() => _settingsHost.GetAdditionalInfoFromServer(cmd) as bool?);
            if (result != null && result.Value == true)
                return Strings.FaceRecognitionPlugin.SettingsWindow.Success;

            return Strings.FaceRecognitionPlugin.SettingsWindow.ServerIsNotAvailable;
        }

        /// <summary>
        /// Any exception from the check is logged and turned into an empty string, so the window
        /// clears the result text instead of failing.
        /// </summary>
        public async Task<string> CheckDbConnectionAsync()
        {
            string checkResult;
            // The check uses the values currently typed in the form, not the saved ones, by
            // building them through GetSettings.
            var settings = (GeneralSettings)GetSettings().generalSettings;
            try
            {
                checkResult = await CheckDbConnectionAction(settings);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex, "Failed to connect to the firebird server.");
                checkResult = string.Empty;
            }
            return checkResult;
        }

        /// <summary>
        /// Boxes every value that Enum.GetValues returns for the type into an object collection for
        /// a combo box.
        /// </summary>
        private static ObservableCollection<object> AssignItems(Type enums)
        {
            var items = new ObservableCollection<object>();
            var arr = Enum.GetValues(enums);

            for (int i = 0; i < arr.Length; i++)
            {
                items.Add(arr.GetValue(i));
            }

            return items;
        }
        /// <summary>
        /// There are three outcomes. True clears the error. False shows the library-full message.
        /// Null, which means no bool answer or a failed request, shows a connection error with the
        /// server URL. An exception is only logged and leaves the error properties as they were.
        /// </summary>
        private async Task CheckModuleState()
        {
            try
            {
                var result = await GetInfoFromServerAsync();
                if (result != null)
                {
                    IsErrorOccured = false;
                    if (result.Value)
                    {
                        ErrorMessage = string.Empty;
                        return;
                    }

                    // The ?? "" keeps ErrorMessage from becoming null if the localized string is
                    // missing.
                    ErrorMessage = Strings.Plugins.Messages.NeuroLibFull ?? "";
                    IsErrorOccured = true;
                    return;
                }
                IsErrorOccured = true;
                ErrorMessage = Strings.Plugins.Messages.ServerConnectionError + " " + _settingsHost.ServerUrl;

            }
            catch (Exception exception)
            {
                LogManager.LogException(exception, "FaceRecognition Light. Failed to check module state.");
            }
        }
        /// <summary>
        /// Sends a null command to the host, unlike the connection check, and turns any non-bool
        /// answer into null.
        /// </summary>
        private bool? GetInfoFromServer()
        {
            return _settingsHost.GetAdditionalInfoFromServer(null) as bool?;
        }
        /// <summary>
        /// A LongRunning task keeps the blocking host call off the UI thread and out of the shared
        /// pool. Exceptions are logged and become null, which CheckModuleState shows as a
        /// connection error.
        /// </summary>
        private async Task<bool?> GetInfoFromServerAsync()
        {
            try
            {
                var task = new Task<bool?>(GetInfoFromServer, TaskCreationOptions.LongRunning);
                task.Start();
                return await task;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex, "FaceRecognition Light. Failed to recieve data from server.");
                return null;
            }
        }
    }
}
