/*
 * View model for the complete face recognition settings dialog. The constructor unpacks
 * PluginSettings into bindable properties and child editor view models, and GetSettings packs them
 * back into a new PluginSettings. Channel settings may arrive as null, as the light variant or as
 * the complete variant, and all three end up as CompleteFaceChannelSettings. The constructor also
 * starts a background query of the server module state, and its result sets the error flags and
 * message. The database check builds general settings through GetSettings, sends a
 * connection-check command through the settings host off the UI thread, and maps the reply to a
 * localized message.
 */
using Gardalor;
using Gardalor.Analysis;
using FaceRecognition.Client.Common;
using FaceRecognition.Commands;
using FaceRecognition.Common;
using FaceRecognition.Settings;
using GUISDK;
using GUISDK.Controls;
using GUISDK.Helpers;
using Localization.Strings;
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using FaceRecognition.Validators;

namespace FaceRecognition.Client.Configurator.Complete
{
  class CompleteSettingsVm : BaseViewModel
  {
    /// <summary>
    /// Provides the host settings for the work-time zones, the server URL for error text, and both
    /// server queries.
    /// </summary>
    private readonly ISettingsHost _settingsHost;
    private readonly CancellationTokenSource _cancellationTokenSource;
    /// <summary>
    /// Supplies the threshold bounds that the view reads below.
    /// </summary>
    private readonly CompleteFaceRecognitionSettingsValidator _completeFaceRecognitionSettingsValidator;

    public CompleteSettingsVm(PluginSettings settings, ISettingsHost settingsHost, bool isVisitorStatisticsSettings, Guid channelId)
    {
      _settingsHost = settingsHost;
      _completeFaceRecognitionSettingsValidator = new CompleteFaceRecognitionSettingsValidator();
      _cancellationTokenSource = new CancellationTokenSource();
      // Each enum value becomes one list item, boxed as object, in the order Enum.GetValues
      // returns them.
      Sensitivity = AssignItems(typeof(FaceDetectorSenstivity));
      TimePresets = AssignItems(typeof(FaceTimePreset));

      // A missing general settings object falls back to defaults, so the database and OS fields
      // below never read from null.
      GeneralSettings generalSettings = (GeneralSettings)settings.generalSettings ?? new GeneralSettings();
      CompleteFaceChannelSettings completeChannelSettings;
      // Null yields the default settings, and light settings are converted. Any other type is cast
      // directly and throws InvalidCastException if it is not the complete variant.
      if (settings.channelSpecificSettings == null)
      {
        completeChannelSettings = CompleteFaceChannelSettings.GetDefaultSettings();
      }
      else if (settings.channelSpecificSettings is LightFaceChannelSettings)
      {
        completeChannelSettings = CompleteFaceChannelSettings.ConvertFromLightSettings((LightFaceChannelSettings) settings.channelSpecificSettings);
      }
      else
      {
        completeChannelSettings = (CompleteFaceChannelSettings) settings.channelSpecificSettings;
      }

      // Receives the stored min and max object sizes. GetSettings later reads them back as
      // RelativeRectMin and RelativeRectMax.
      MinMaxSizeEditorVm = new MinMaxSizeEditorVm(channelId,
                                                  completeChannelSettings.MinObjectSize,
                                                  completeChannelSettings.MaxObjectSize,
                                                  true,
                                                  400,
                                                  470,
                                                  true);

      // Without a stored zone, a new ZoneBase(40, 30) is used. The editor gets a one-item
      // collection, and GetSettings later takes its SelectedZone.
      ZoneBase ignoredZone =  completeChannelSettings.Zone ?? new ZoneBase(40, 30);
      var zoneBaseCollection = new System.Collections.ObjectModel.Collection<ZoneBase> {ignoredZone};
      ZoneEditorVm = new ZoneEditorVm(channelId, zoneBaseCollection, 1);
      // The stored threshold is rounded for the integer-bound view. Math.Round rounds midpoints to
      // even, so 72.5 becomes 72 and 73.5 becomes 74.
      UnknownFaceThreshold = (int)Math.Round(completeChannelSettings.UnknownFaceThreshold);
      MinTrajLengthForAnalysis = completeChannelSettings.MinTrajLenForAnalyse;
      DetectorSenstivity = completeChannelSettings.FaceDetectorSenstivity;
      TimeBetweenDetections = completeChannelSettings.TimeBetweenDetections;
      RecognizeCoveredFaces = completeChannelSettings.RecognizeCoveredFaces;
      RecognizeRotatedFaces = completeChannelSettings.RecognizeRotatedFaces;

      IsDbDedicated = generalSettings.IsDedicated;
      IpAddress = generalSettings.IpAddress;
      Port = generalSettings.Port;
      User = generalSettings.User;
      Password = generalSettings.Password;
      ISecObjectDescription remoteSensorDescription = _settingsHost.GetChannelSettingsInfo().HostSettings;
      WorkTimeTrackingZonesSettingsVm = new WorkTimeTrackingZonesSettingsVm(generalSettings.WorkTimeZones, remoteSensorDescription, ClientFaceUtils.CompleteAnalystId); 

      // Only a stored Windows type sets this flag. GetSettings maps false back to Linux, so any
      // other stored OS value is saved as Linux.
      IsRemoteServerWindows = generalSettings.OSType == OSType.Windows;
      IsVisitorStatisticsSettings = isVisitorStatisticsSettings;

      DbId = completeChannelSettings.DbId;
      // The id field is shown only when the stored channel settings already carry a non-empty id.
      // The window validates DbId only in that case.
      IsDbIdVisible = !string.IsNullOrEmpty(completeChannelSettings.DbId);

      CheckDbResult = "";
      // Not awaited, so the constructor returns at once and the state properties update when the
      // server reply arrives.
      CheckModuleState();
    }

    public int MinRecognitionSensitivityThreshold => _completeFaceRecognitionSettingsValidator.MinUnknownFaceThreshold;

    public int MaxRecognitionSensitivityThreshold => _completeFaceRecognitionSettingsValidator.MaxUnknownFaceThreshold;

    /// <summary>
    /// These bounds are offered to the view for MinTrajLengthForAnalysis. Neither the constructor
    /// nor GetSettings clamps to them.
    /// </summary>
    public int MinTrajectoryLength => 1;

    public int MaxTrajectoryLength => 5;

    public ObservableCollection<object> Sensitivity { get; }

    public ObservableCollection<object> TimePresets { get; }

    public WorkTimeTrackingZonesSettingsVm WorkTimeTrackingZonesSettingsVm { get; }

    public ZoneEditorVm ZoneEditorVm { get; }

    public MinMaxSizeEditorVm MinMaxSizeEditorVm { get; }

    public int UnknownFaceThreshold { get { return NotifyPropertyGet(() => UnknownFaceThreshold); } set { NotifyPropertySet(() => UnknownFaceThreshold, value); } }

    public FaceDetectorSenstivity DetectorSenstivity { get { return NotifyPropertyGet(() => DetectorSenstivity); } set { NotifyPropertySet(() => DetectorSenstivity, value); } }

    public int MinTrajLengthForAnalysis { get { return NotifyPropertyGet(() => MinTrajLengthForAnalysis); } set { NotifyPropertySet(() => MinTrajLengthForAnalysis, value); } }

    public bool IsDbDedicated { get { return NotifyPropertyGet(() => IsDbDedicated); } set { NotifyPropertySet(() => IsDbDedicated, value); } }

    public string IpAddress { get { return NotifyPropertyGet(() => IpAddress); } set { NotifyPropertySet(() => IpAddress, value); } }

    public int Port { get { return NotifyPropertyGet(() => Port); } set { NotifyPropertySet(() => Port, value); } }

    public string User { get { return NotifyPropertyGet(() => User); } set { NotifyPropertySet(() => User, value); } }

    public string Password { get { return NotifyPropertyGet(() => Password); } set { NotifyPropertySet(() => Password, value); } }

    public string CheckDbResult { get { return NotifyPropertyGet(() => CheckDbResult); } set { NotifyPropertySet(() => CheckDbResult, value); } }

    public FaceTimePreset TimeBetweenDetections { get { return NotifyPropertyGet(() => TimeBetweenDetections); } set { NotifyPropertySet(() => TimeBetweenDetections, value); } }

    public bool IsVisitorStatisticsSettings { get { return NotifyPropertyGet(() => IsVisitorStatisticsSettings); } set { NotifyPropertySet(() => IsVisitorStatisticsSettings, value); } }

    public string ErrorMessage { get { return NotifyPropertyGet(() => ErrorMessage); } set { NotifyPropertySet(() => ErrorMessage, value); } }

    public bool IsErrorOccured { get { return NotifyPropertyGet(() => IsErrorOccured); } set { NotifyPropertySet(() => IsErrorOccured, value); } }

    public bool GpuErrorOccurred { get { return NotifyPropertyGet(() => GpuErrorOccurred); } set { NotifyPropertySet(() => GpuErrorOccurred, value); } }

    public bool IsRemoteServerWindows { get { return NotifyPropertyGet(() => IsRemoteServerWindows); } set { NotifyPropertySet(() => IsRemoteServerWindows, value); } }

    public string DbId { get { return NotifyPropertyGet(() => DbId); } set { NotifyPropertySet(() => DbId, value); } }

    public bool IsDbIdVisible { get { return NotifyPropertyGet(() => IsDbIdVisible); } set { NotifyPropertySet(() => IsDbIdVisible, value); } }

    public bool RecognizeCoveredFaces { get { return NotifyPropertyGet(() => RecognizeCoveredFaces); } set { NotifyPropertySet(() => RecognizeCoveredFaces, value); } }

    public bool RecognizeRotatedFaces { get { return NotifyPropertyGet(() => RecognizeRotatedFaces); } set { NotifyPropertySet(() => RecognizeRotatedFaces, value); } }

    /// <summary>
    /// Builds new settings objects from the current property values on every call and leaves the
    /// view model unchanged. The work-time zones come from their own view model.
    /// </summary>
    public PluginSettings GetSettings()
    {
      OSType remoteSrvOsType = IsRemoteServerWindows ? OSType.Windows : OSType.Linux;
      var channelSettings = new CompleteFaceChannelSettings(MinMaxSizeEditorVm.RelativeRectMin, 
                                                            MinMaxSizeEditorVm.RelativeRectMax,
                                                            ZoneEditorVm.SelectedZone,
                                                            UnknownFaceThreshold,
                                                            MinTrajLengthForAnalysis, 
                                                            DetectorSenstivity,
                                                            TimeBetweenDetections,
                                                            DbId,
                                                            RecognizeCoveredFaces,
                                                            RecognizeRotatedFaces);

      var generalSettings = new GeneralSettings()
      {
        IsDedicated = IsDbDedicated,
        IpAddress = IpAddress,
        Port = Port,
        User = User,
        Password = Password,
        OSType = remoteSrvOsType,
        WorkTimeZones = WorkTimeTrackingZonesSettingsVm.GetWorkTimeZones()
      };

      var pluginSettings = new PluginSettings {generalSettings = generalSettings, channelSpecificSettings = channelSettings };

      return pluginSettings;
    }

    /// <summary>
    /// Clears the last check result whenever the address text changes, so a result for the old
    /// address is not left showing. Throws OperationCanceledException once cancellation has been
    /// requested on the token source.
    /// </summary>
    public void FirebirdConfigChanged()
    {
      _cancellationTokenSource.Token.ThrowIfCancellationRequested();
      CheckDbResult = "";
    }

    /// <summary>
    /// The blocking host call runs on a thread-pool thread. Any reply other than a boolean true,
    /// including null or a non-bool object, yields the not-available message.
    /// </summary>
    private async Task<string> CheckDbConnectionAction(GeneralSettings settings)
    {
      var cmd = new CheckRemoteDbConnCommand(settings);
      bool? response = await Task.Run(() => _settingsHost.GetAdditionalInfoFromServer(cmd) as bool?);
      if (response == true)
      {
        return Strings.FaceRecognitionPlugin.SettingsWindow.Success;
      }

      return Strings.FaceRecognitionPlugin.SettingsWindow.ServerIsNotAvailable;
    }

    /// <summary>
    /// Checks with the values currently in the dialog, not the stored ones. Exceptions are logged
    /// and turned into an empty string, which the window writes to CheckDbResult and so clears the
    /// shown result.
    /// </summary>
    public async Task<string> CheckDbConnectionAsync()
    {
      var generalSettings =  (GeneralSettings)GetSettings().generalSettings;
      try
      {
        return await CheckDbConnectionAction(generalSettings);
      }
      catch (Exception e)
      {
        LogManager.LogException(e, "Failed to connect to the firebird server.");
      }

      return string.Empty;
    }

    private static ObservableCollection<object> AssignItems(Type enums)
    {
      var result = new ObservableCollection<object>();
      var values = Enum.GetValues(enums);

      for (var i = 0; i < values.Length; i++)
      {
        result.Add(values.GetValue(i));
      }

      return result;
    }

    /// <summary>
    /// Maps the module state code. 0 clears the message; 1 shows the localized full-library message
    /// and sets the error flag; 2 sets only the GPU flag. Any other code only clears the error
    /// flag. No reply at all sets the error flag and a connection-error message that ends with the
    /// server URL.
    /// </summary>
    private async Task CheckModuleState()
    {
      try
      {
        int? state = await GetInfoFromServerAsync();
        if (state.HasValue)
        {
          IsErrorOccured = false;
          if (state.Value == 0)
          {
            ErrorMessage = string.Empty;
          }
          else if (state.Value == 1)
          {
            ErrorMessage = Strings.Plugins.Messages.NeuroLibFull ?? "";
            IsErrorOccured = true;
          }
          else if (state.Value == 2)
          {
            GpuErrorOccurred = true;
          }
        }
        else
        {
          IsErrorOccured = true;
          ErrorMessage = Strings.Plugins.Messages.ServerConnectionError + " " + _settingsHost.ServerUrl;
        }
      }
      catch (Exception ex)
      {
        // Exceptions, for example from property setters, are logged, and the state properties keep
        // whatever values they had reached.
        LogManager.LogException(ex, "FaceRecognitionComplete. Failed to check module state.");
      }
    }

    private int? GetInfoFromServer()
    {
      // Queries with a null command. Any reply that is not an int becomes null, which
      // CheckModuleState reports as a connection error.
      return _settingsHost.GetAdditionalInfoFromServer(null) as int?;
    }

    private async Task<int?> GetInfoFromServerAsync()
    {
      try
      {
        // LongRunning hints the scheduler to give this blocking call its own thread instead of a
        // pool thread. The task is started explicitly because a constructed Task does not run
        // until Start is called.
        var mytask = new Task<int?>(GetInfoFromServer, TaskCreationOptions.LongRunning);
        mytask.Start();
        return await mytask;
      }
      catch (Exception ex)
      {
        // Failures become null, which CheckModuleState turns into the connection-error message.
        LogManager.LogException(ex, "FaceRecognitionComplete. Failed to recieve data from server.");
        return null;
      }
    }
  }
}
