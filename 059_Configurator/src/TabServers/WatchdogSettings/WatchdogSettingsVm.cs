/*
 * Edits the watchdog part of a ServerSettings object and talks to the watchdog through an
 * IWatchdogSettingsModel. The IsWatchdogEnabled, PortName and Timeout setters write through to the
 * settings at once, normalizing empty or invalid input to defaults. The reset, info and autosearch
 * commands run async void handlers that turn results and failures into the status and version
 * strings. Failures are logged rather than rethrown. The constructor loads the stored values
 * through those same setters and then starts an info request.
 */
using System;
using System.Windows.Input;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using GUISDK;
using GUISDK.Helpers;
using GUISDK.Validators;
using Localization;

namespace Configurator.TabServers.WatchdogSettings
{
    internal class WatchdogSettingsVm : BaseViewModel
    {
        /// <summary>
        /// The timeout is accepted from 1 minute up; the upper limit of 255 comes from parsing the
        /// text as a byte. Rejected input stores DefaultTimeoutInMinutes in the settings.
        /// </summary>
        private const int MinTimeoutInMinutes = 1;
        private const int DefaultTimeoutInMinutes = 3;

        /// <summary>
        /// Stored in the settings whenever the port name is empty.
        /// </summary>
        private const string DefaultPortName = "COM1";

        private readonly IMcLogger _watchdogLogger = LogHelper.CreateLogger("Watchdog");
        /// <summary>
        /// Shown by the Timeout setter for any text that is not a byte value of at least 1.
        /// </summary>
        private readonly string _timeoutRangeValidateErrorMessage = Strings.Configurator.ServerSettingsEditor.WatchdogSettings.From1To255;

        private readonly IWatchdogSettingsModel _watchdogSettingsModel;
        private readonly IUserInteractiveService _userInteractiveService;
        private readonly ServerSettings _serverSettings;

        public ICommand SendResetRequestCommand { get; }

        public ICommand SendInfoRequestCommand { get; }

        public ICommand StartAutosearchCommand { get; }

        /// <summary>
        /// Raised after a confirmed reset either succeeds or fails. It is not raised when the user
        /// declines the confirmation, because that return leaves the method first.
        /// </summary>
        public event Action ResetActionIsDone;


        public ValidationResult TimeoutRangeValidationResult
        {
            get => NotifyPropertyGet(() => TimeoutRangeValidationResult);
            set => NotifyPropertySet(() => TimeoutRangeValidationResult, value);
        }


        public bool IsWatchdogEnabled
        {
            get => NotifyPropertyGet(() => IsWatchdogEnabled);
            set
            {
                // The settings are updated before the notification, so they already hold the new
                // value when bound listeners react.
                _serverSettings.IsWatchdogEnabled = value;
                NotifyPropertySet(() => IsWatchdogEnabled, value);
            }
        }

        public string PortName
        {
            get => NotifyPropertyGet(() => PortName);
            set
            {
                // The view keeps exactly what was typed, but the settings get the default for
                // empty text: clearing the field leaves PortName "" and stores "COM1".
                var backValue = value;
                if (string.IsNullOrEmpty(value)) backValue = DefaultPortName;

                NotifyPropertySet(() => PortName, value);
                _serverSettings.WatchdogSerialPortName = backValue;
            }
        }

        public string Timeout
        {
            get => NotifyPropertyGet(() => Timeout);
            set
            {
                // Input "5" stores 5; "0" parses but is below the minimum; "300" fails to parse as
                // a byte. Both of these give the error result and store 3, while the displayed
                // text keeps the invalid value.
                var isIntegral = byte.TryParse(value, out var intValue);
                var inRange = isIntegral && intValue >= MinTimeoutInMinutes;

                TimeoutRangeValidationResult = inRange
                    ? ValidationResult.Empty
                    : new ValidationResult(ValidationStatus.Error, _timeoutRangeValidateErrorMessage);

                NotifyPropertySet(() => Timeout, value);

                if (inRange)
                {
                    _serverSettings.WatchdogStartIntervalMin = intValue;
                }
                else
                {
                    _serverSettings.WatchdogStartIntervalMin = DefaultTimeoutInMinutes;
                }
            }
        }

        public bool WatchdogStatus
        {
            get => NotifyPropertyGet(() => WatchdogStatus);
            set => NotifyPropertySet(() => WatchdogStatus, value);
        }

        public string WatchdogStatusString
        {
            get => NotifyPropertyGet(() => WatchdogStatusString);
            set => NotifyPropertySet(() => WatchdogStatusString, value);
        }

        public string WatchdogVersionString
        {
            get => NotifyPropertyGet(() => WatchdogVersionString);
            set => NotifyPropertySet(() => WatchdogVersionString, value);
        }

        /// <summary>
        /// Выполняются ли сейчас сетевые запросы и классы<see cref="WatchdogSettingsVm"/> и<see cref="WatchdogSettingsModel"/>
        /// </summary>
        public bool IsRequestRunning
        {
            get => NotifyPropertyGet(() => IsRequestRunning);
            set => NotifyPropertySet(() => IsRequestRunning, value);
        }

        /// <summary>
        /// Конструирует модель <see cref="WatchdogSettingsVm"/>
        /// </summary>
        /// <param name="serverSettings">Хранилище настроек сервера</param>
        /// <param name="watchdogSettingsModel">Модель настроек Watchdog</param>
        /// <param name="userInteractiveService">Сервис взаимодействия с пользователем</param>
        public WatchdogSettingsVm(ServerSettings serverSettings, IWatchdogSettingsModel watchdogSettingsModel,
            IUserInteractiveService userInteractiveService)
        {
            _serverSettings = serverSettings;
            _watchdogSettingsModel = watchdogSettingsModel;
            _userInteractiveService = userInteractiveService;

            // These assignments go through the setters, so they also write normalized values back
            // to the settings: an empty port becomes COM1, and a timeout of 0 or less becomes 3.
            IsWatchdogEnabled = serverSettings.IsWatchdogEnabled;

            PortName = string.IsNullOrEmpty(serverSettings.WatchdogSerialPortName)
                ? DefaultPortName
                : serverSettings.WatchdogSerialPortName;

            Timeout = serverSettings.WatchdogStartIntervalMin <= 0
                ? DefaultTimeoutInMinutes.ToString()
                : serverSettings.WatchdogStartIntervalMin.ToString();

            SendResetRequestCommand = new RelayCommand(SendResetRequest);
            SendInfoRequestCommand = new RelayCommand(SendInfoRequest);
            StartAutosearchCommand = new RelayCommand(StartAutosearch);

            if (string.IsNullOrEmpty(PortName))
                StartAutosearch(null);
            
            // SendInfoRequest is async void, so the constructor returns before the status is
            // known.
            SendInfoRequest(null);
        }

        /// <summary>
        /// Запускает перезагрузку Watchdog, которыя после этого перезагружает сервер
        /// </summary>
        /// <param name="obj"></param>
        private async void SendResetRequest(object obj)
        {
            try
            {
                // The user is asked before anything is sent to the watchdog.
                var isRestartConfirmed = _userInteractiveService.GetUserConfirmation(Strings.Configurator.ServerSettingsEditor.WatchdogSettings.RestartQuestion);
                if (!isRestartConfirmed) return;

                await _watchdogSettingsModel.SendResetRequestAsync(PortName);
            }
            catch (Exception e)
            {
                _watchdogLogger.LogException(e, "Error occured while trying to connect to Watchdog");
                // On failure the status shows an error, unlike the not-connected status used by
                // the info request.
                WatchdogStatusString = Strings.Configurator.ServerSettingsEditor.WatchdogSettings.Error;
                WatchdogStatus = false;
            }

            ResetActionIsDone?.Invoke();
        }

        /// <summary>
        /// Запращивает состояние Watchdog пдля отображения информации об устройстве
        /// </summary>
        /// <param name="obj"></param>
        private async void SendInfoRequest(object obj)
        {
            try
            {
                // Old status and version are cleared before awaiting, so stale values are not
                // shown during the request. After a failure the version stays empty.
                ClearWatchdogStatusStrings();

                var watchdogInfo = await _watchdogSettingsModel.SendInfoRequestAsync(PortName);

                WatchdogVersionString = $"{watchdogInfo.FirmwareVersion}";
                WatchdogStatusString = Strings.Configurator.ServerSettingsEditor.WatchdogSettings.OK;
                WatchdogStatus = true;
            }
            catch (Exception e)
            {
                _watchdogLogger.LogException(e, "Error occured while trying to connect to Watchdog");
                WatchdogStatusString = Strings.Configurator.ServerSettingsEditor.WatchdogSettings.NotConnected;
                WatchdogStatus = false;
            }

        }

        /// <summary>
        /// Автоматечски ищет Watchdog
        /// </summary>
        /// <param name="obj"></param>
        private async void StartAutosearch(object obj)
        {
            try
            {
                // The flag is reset in finally, even when autosearch throws.
                IsRequestRunning = true;
                // The found port goes through the PortName setter, so it is also stored in the
                // settings, and an empty result stores COM1.
                PortName = await _watchdogSettingsModel.SendAutosearchRequestAsync();

                // The info request is not awaited, so IsRequestRunning turns false while it may
                // still be running.
                SendInfoRequest(null);
            }
            catch (Exception e)
            {
                // A failed search is only logged; the port and status strings are left as they
                // were.
                _watchdogLogger.LogException(e, "Error occured while searched Watchdog");
            }
            finally
            {
                IsRequestRunning = false;
            }
        }

        /// <summary>
        /// Очищает информацию о состоянии Watchdog
        /// </summary>
        private void ClearWatchdogStatusStrings()
        {
            WatchdogStatusString = string.Empty;
            WatchdogVersionString = string.Empty;
        }
    }
}
