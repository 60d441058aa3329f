/*
 * A view model for the report page of a schedule wizard. It edits where an analytic's scheduled
 * report is delivered (e-mail through a chosen SMTP server, a folder, or both), the report period,
 * up to three time intervals and the report type. Initialize fills it from an existing task, and
 * Apply writes it back into a ReportAction. Each input property's setter re-runs validation.
 * CheckSettings combines those results with the plugin-supplied custom settings control into
 * AreSettingsValid, and reports every change through SettingsValidityChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using Gardalor;
using Gardalor.Action_;
using Gardalor.Analysis;
using Gardalor.Config;
using Gardalor.Email;
using Gardalor.GUI;
using Gardalor.GUI.Mail;
using Gardalor.ScheduledReports;
using Gardalor.Schedule;
using GUISDK;
using GUISDK.Helpers;
using GUISDK.Validators;
using Localization.Strings;

namespace Configurator.TabAutomation.TabSchedule
{
    internal class ScheduleWizardReportPageVm : BaseViewModel, IDisposable
    {
        /// <summary>
        /// The add-interval command is disabled once the Intervals count reaches this value. Both
        /// AddNewInterval and Initialize compare with == against it.
        /// </summary>
        public const int MaxIntervalsCount = 3;

        [InjectableField]
        readonly IUserInteractiveService _userInteractiveService;

        private readonly EmailValidator _emailValidator;
        private readonly FolderPathValidator _folderPathValidator;
        private readonly SmtpServerProvider _smtpServerProvider;
        /// <summary>
        /// Maps a period unit, in hours, to its label: 1 hour, 24 hours, 168 hours (7 days) and 720
        /// hours (30 days). The keys are passed to TimeSpan.FromHours, both to build the period and
        /// to split a stored period back into unit and count.
        /// </summary>
        public Dictionary<int, string> _exportTimesDictionary = new Dictionary<int, string>
        {
            {1, Localization.Strings.Configurator.ScheduledTasksControl.HoursInReport},
            {24, Localization.Strings.Configurator.ScheduledTasksControl.DaysInReport},
            {168, Localization.Strings.Configurator.ScheduledTasksControl.WeeksInReport},
            {720, Localization.Strings.Configurator.ScheduledTasksControl.MonthsInReport},
        };

        /// <summary>
        /// The order of assignments matters because several setters call CheckSettings or
        /// dereference other members. Servers and _emailValidator must exist before
        /// SelectedServerIndex is set, since its setter calls Servers.Any and the validator. The
        /// early CheckSettings calls run with both delivery flags false, so the still-null
        /// validation results are never read.
        /// </summary>
        public ScheduleWizardReportPageVm()
        {
            AddNewIntervalCommand = new RelayCommand(AddNewInterval);
            OpenFolderCommand = new RelayCommand(OpenFolder);
            AddServerCommand = new RelayCommand(AddServer);
            EditServerCommand = new RelayCommand(EditServer);
            DeleteServerCommand = new RelayCommand(DeleteServer);
            DeleteIntervalCommand = new RelayCommand(DeleteSelectedInterval);

            IsAddindNewIntervalEnabled = true;

            // The page starts with one empty interval. Its change event is wired to CheckSettings
            // so that editing its times re-validates the page.
            var intervalSelection = new TimeIntervalSelectorVm();
            intervalSelection.TimeSettingsChanged += CheckSettings;
            Intervals = new ObservableCollection<TimeIntervalSelectorVm>
            {
                intervalSelection
            };

            _emailValidator = new EmailValidator();
            Servers = new ObservableCollection<SmtpServer>();
            // -1 means no server is selected. The setter validates an empty From address, which
            // gives AddressFromValidationResult a value before CheckSettings ever reads it.
            SelectedServerIndex = -1;
            _folderPathValidator = new FolderPathValidator();
            _smtpServerProvider = new SmtpServerProvider();
            AddressToValidationResult = _emailValidator.GetValidationResult(AddressTo);
            FolderValidationResult = _folderPathValidator.GetValidationResult(FolderPath);

            ExportTimes = new ObservableCollection<ExportTime>();
            foreach (var time in _exportTimesDictionary)
            {
               ExportTimes.Add(new ExportTime(time.Key, time.Value));
            }
            // The first entry, the 1-hour unit, is the default. Its setter's push to the custom
            // settings does nothing here because ScheduledReportSettings is still null.
            SelectedExportTime = ExportTimes.First();
            TimeSizeForReport = 1;
        }

        public event Action<bool> SettingsValidityChanged;

        public ICommand AddNewIntervalCommand { get; }
        public ICommand OpenFolderCommand { get; }
        public ICommand AddServerCommand { get; }
        public ICommand EditServerCommand { get; }
        public ICommand DeleteServerCommand { get; }
        public ICommand DeleteIntervalCommand { get; }

        public ObservableCollection<SmtpServer> Servers
        {
            get => NotifyPropertyGet(() => Servers);
            set => NotifyPropertySet(() => Servers, value);
        }

        public bool AreSettingsValid
        {
            get => NotifyPropertyGet(() => AreSettingsValid);
            private set
            {
                NotifyPropertySet(() => AreSettingsValid, value);
                // Raised on every assignment, even when the value is unchanged, so listeners see
                // each re-check.
                SettingsValidityChanged?.Invoke(AreSettingsValid);
            } 
        }

        public ExportTime SelectedExportTime
        {
            get => NotifyPropertyGet(() => SelectedExportTime);
            set
            {
                NotifyPropertySet(() => SelectedExportTime, value);
                // Keeps the period shown by the plugin's settings control in step with the unit
                // the user picks.
                SetReportPeriodInScheduledReportSettings();
            }
        }

        public ObservableCollection<ExportTime> ExportTimes
        {
            get => NotifyPropertyGet(() => ExportTimes);
            private set => NotifyPropertySet(() => ExportTimes, value);
        }

        public int SelectedServerIndex
        {
            get => NotifyPropertyGet(() => SelectedServerIndex);

            set
            {
                NotifyPropertySet(() => SelectedServerIndex, value);
                // The From address is built from the selected server. With no selection or an
                // empty list, an empty string is validated instead, so the result always reflects
                // the current choice.
                var fromAddress = SelectedServerIndex == -1 || !Servers.Any()
                    ? string.Empty
                    : Servers[SelectedServerIndex].CreateAdressFrom();
                AddressFromValidationResult = _emailValidator.GetValidationResult(fromAddress);
            }
        }      

        public string AddressTo
        {
            get => NotifyPropertyGet(() => AddressTo);

            set
            {
                NotifyPropertySet(() => AddressTo, value);
                // A null value is stored, but the previous validation result is kept.
                if (value != null)
                {
                    AddressToValidationResult = _emailValidator.GetValidationResult(AddressTo);
                }
            }
        }

        public string FolderPath
        {
            get => NotifyPropertyGet(() => FolderPath);

            set
            {
                NotifyPropertySet(() => FolderPath, value);
                if (value != null)
                {
                    FolderValidationResult = _folderPathValidator.GetValidationResult(FolderPath);
                }
            }
        }

        public int? TimeSizeForReport
        {
            get => NotifyPropertyGet(() => TimeSizeForReport);
            set
            {
                NotifyPropertySet(() => TimeSizeForReport, value);
                // Pushes the new period length to the custom settings first, then re-validates. A
                // null or zero size makes the page invalid.
                SetReportPeriodInScheduledReportSettings();
                CheckSettings();
            }
        }

        public bool IsAddindNewIntervalEnabled
        {
            get => NotifyPropertyGet(() => IsAddindNewIntervalEnabled);

            set => NotifyPropertySet(() => IsAddindNewIntervalEnabled, value);
        }

        public bool NeedSaveInFolder
        {
            get => NotifyPropertyGet(() => NeedSaveInFolder);

            set
            {
                NotifyPropertySet(() => NeedSaveInFolder, value);
                CheckSettings();
            }
        }

        public bool NeedSendToEmail
        {
            get => NotifyPropertyGet(() => NeedSendToEmail);

            set
            {
                NotifyPropertySet(() => NeedSendToEmail, value);
                CheckSettings();
            }
        }

        public ObservableCollection<TimeIntervalSelectorVm> Intervals
        {
            get => NotifyPropertyGet(() => Intervals);
            private set => NotifyPropertySet(() => Intervals, value);
        }

        public ValidationResult FolderValidationResult
        {
            get => NotifyPropertyGet(() => FolderValidationResult);
            private set
            {
                NotifyPropertySet(() => FolderValidationResult, value);
                CheckSettings();
            }
        }
            

        public ValidationResult AddressFromValidationResult
        {
            get => NotifyPropertyGet(() => AddressFromValidationResult);
            private set
            {
                NotifyPropertySet(() => AddressFromValidationResult, value);
                CheckSettings();
            }
        }

        public ValidationResult AddressToValidationResult
        {
            get => NotifyPropertyGet(() => AddressToValidationResult);
            private set
            {
                NotifyPropertySet(() => AddressToValidationResult, value);
                CheckSettings();
            }
        }

        public IEnumerable<ScheduledReportType> TypeOfReports
        {
            get => NotifyPropertyGet(() => TypeOfReports);

            set => NotifyPropertySet(() => TypeOfReports, value);
        }

        public ScheduledReportType SelectedReportType
        {
            get => NotifyPropertyGet(() => SelectedReportType);

            set => NotifyPropertySet(() => SelectedReportType, value);
        }

        public IScheduledReportCustomSettings ScheduledReportSettings
        {
            get => NotifyPropertyGet(() => ScheduledReportSettings);
            private set => NotifyPropertySet(() => ScheduledReportSettings, value);
        }

        public void Dispose()
        {
            // Nothing was subscribed if no custom settings control was ever created.
            if (ScheduledReportSettings == null)
            {
                return;
            }

            ScheduledReportSettings.CapabilityChanged -= OnScheduledReportSettingsCapabilityChanged;
            ScheduledReportSettings.SettingsChanged -= OnScheduledReportSettingsChanged;
        }

        /// <summary>
        /// Does nothing unless the task is an AnalyticScheduledTask. The custom settings control is
        /// loaded first, so TypeOfReports and ScheduledReportSettings exist before later setters
        /// use them. If the task has no ReportAction, only that control is set up.
        /// </summary>
        public void Initialize(ScheduledTask initTask, IPluginClientToolSet pluginClientToolSet)
        {
            var analyticTask = initTask as AnalyticScheduledTask;
            if (analyticTask == null)
            {
                return;
            }
            LoadScheduledReportSettings(analyticTask, pluginClientToolSet);

            ReportAction report = analyticTask.ReportAction;
            if (report == null)
            {
                return;
            }
            NeedSendToEmail = report.NeedSendToEmail;

            AddressTo = report.MailInfo.AddressTo ?? string.Empty;
            var servers = report.SmtpServers ?? new List<SmtpServer>();
            Servers = new ObservableCollection<SmtpServer>(servers);
            var serverIndex = report.SelectedServerIndex;
            // Keeps the stored index only when it points into the list. Any other value becomes 0.
            // For example, index 3 with two servers selects the first. With an empty list, 0 leads
            // to an empty From address in the setter.
            SelectedServerIndex = serverIndex >= 0 && Servers.Count > serverIndex ? serverIndex : 0;

            NeedSaveInFolder = report.NeedSaveInFolder;
            // An empty stored path leaves FolderPath and its validation result as they were.
            if (!string.IsNullOrEmpty(report.FolderPath))
            {
                FolderPath = report.FolderPath;
            }

            InitializePeriod(report);

            var reportSettings = report.ReportSettings;

            if (TypeOfReports != null)
            {
                // Keeps the stored report type if the plugin still offers it, and otherwise falls
                // back to the first available type, or the default value if none are offered.
                SelectedReportType = TypeOfReports.Contains(reportSettings.ScheduledReportType)
                    ? reportSettings.ScheduledReportType
                    : TypeOfReports.FirstOrDefault();
            }

            if (reportSettings.Intervals == null)
            {
                return;
            }

            // Replaces the constructor's default interval entirely. An empty stored list leaves
            // the page with no intervals.
            Intervals = new ObservableCollection<TimeIntervalSelectorVm>();
            foreach (TimeInterval interval in reportSettings.Intervals)
            {
                var item = new TimeIntervalSelectorVm(interval.TimeFrom,
                    interval.TimeTo);
                item.TimeSettingsChanged += CheckSettings;
                Intervals.Add(item);
            }

            if (Intervals.Count == MaxIntervalsCount)
            {
                IsAddindNewIntervalEnabled = false;
            }
        }

        /// <summary>
        /// Splits the stored period length into a unit and a count, trying the largest unit first
        /// so the coarsest exact fit wins. For example, 48 hours is not a whole multiple of 720 or
        /// 168 hours but is of 24, giving 2 days; 36 hours falls through to 36 hours. A length that
        /// is not a whole number of hours matches nothing and leaves the defaults. A zero length
        /// matches 720 with a count of 0, which CheckSettings treats as invalid.
        /// </summary>
        private void InitializePeriod(ReportAction report)
        {
            if (report.ReportSettings.Period == null)
            {
                return;
            }

            var period = report.ReportSettings.Period.PeriodLength.Ticks;

            foreach (var timeOfTimeSpan in _exportTimesDictionary.OrderByDescending(t => t.Key))
            {
                var ticks = TimeSpan.FromHours(timeOfTimeSpan.Key).Ticks;
                if (period % ticks == 0)
                {
                    // The unit is set before the count. The unit's setter pushes a period built
                    // with the old count, and the count's setter then pushes the final one.
                    SelectedExportTime = ExportTimes.FirstOrDefault(time => time.TimeInHours == timeOfTimeSpan.Key);
                    TimeSizeForReport = (int)(period / ticks);
                    break;
                }
            }
        }

        /// <summary>
        /// Expects an AnalyticScheduledTask, a loaded ScheduledReportSettings and a non-null
        /// TimeSizeForReport. None of these is checked here. A task without a ReportAction gets a
        /// new one tied to its analytic, which then gets its dependencies injected and is
        /// initialized with an action host.
        /// </summary>
        public void Apply(ScheduledTask outTask)
        {
            var analyticTask = outTask as AnalyticScheduledTask;
            var actionHost = ActionHostFactory.Create(Guid.Empty);

            ReportAction report = analyticTask.ReportAction ?? new ReportAction { AnalystId = analyticTask.AnalyticId };
            FieldDependenciesInjectorProvider.GetDependenciesInjector().InjectDependencies(report);
            report.Initialize(actionHost);

            var currentScheduledReportSettings = report.ReportSettings;
            // The new settings start from what the plugin's control produces. This page then
            // overwrites their intervals, type and period.
            var newScheduledReportSettings = ScheduledReportSettings.GetReportSettings();

            var intervals = new List<TimeInterval>();
            foreach (var interval in Intervals)
            {
                // Each interval is normalized before storing. The selector view models themselves
                // are not changed.
                var item = new TimeInterval(interval.TimeSelectorFrom, interval.TimeSelectorTo)
                    .GetNormalizedInterval();
                intervals.Add(item);
            }

            newScheduledReportSettings.Intervals = intervals;
            newScheduledReportSettings.ScheduledReportType = SelectedReportType;
            // Period length is count times unit hours. For example, a count of 2 with the 168-hour
            // unit gives 336 hours. The start is the current UTC time.
            newScheduledReportSettings.Period = new ReportPeriod(DateTime.UtcNow,
                TimeSpan.FromHours(TimeSizeForReport.Value * SelectedExportTime.TimeInHours));

            // If the control supplies no channels, the channels already stored on the report are
            // carried over, so saving the page does not clear them.
            if (newScheduledReportSettings.ChannelIds == null || !newScheduledReportSettings.ChannelIds.Any())
            {
                newScheduledReportSettings.ChannelIds = currentScheduledReportSettings.ChannelIds;
            }

            report.SetActionSetting(
                AddressTo,
                FolderPath,
                SelectedServerIndex,
                Servers.ToList(), NeedSendToEmail, NeedSaveInFolder);

            report.ReportSettings = newScheduledReportSettings;
            var analyticName = AnalyticModulesRegistry.GetInstance().ModulesById[analyticTask.AnalyticId].Name;
            var subject = Localization.Strings.Configurator.VideoAnalytics.LetterSubject + " " + analyticName;
            // Rebuilds MailInfo from whatever addresses the report holds after SetActionSetting.
            // The subject is the localized prefix followed by the analytic module's name, looked
            // up by id.
            report.MailInfo =
                new MailInfo(report.MailInfo.AddressFrom, report.MailInfo.AddressTo, subject);
        }

        /// <summary>
        /// Valid only when all of these hold: at least one delivery option is on; each option that
        /// is on has Ok validation results; the plugin's control exists and reports valid settings;
        /// the count is positive; and every interval has valid times. For example, e-mail on with a
        /// bad To address is invalid even if the folder option is fine.
        /// </summary>
        public void CheckSettings()
        {
            bool hasErrorsInSendEmailOptions = NeedSendToEmail &&
                                                (AddressFromValidationResult.Status != ValidationStatus.Ok ||
                                                 AddressToValidationResult.Status != ValidationStatus.Ok);
            bool hasErrorsInSaveToFolderOption = NeedSaveInFolder &&
                                                  FolderValidationResult.Status != ValidationStatus.Ok;
            bool anySelected = NeedSendToEmail || NeedSaveInFolder;
            bool anyCapabilitiySelected = ScheduledReportSettings != null &&
                                          ScheduledReportSettings.AreSettingsValid;
            bool thereAreCorrectSelections = TimeSizeForReport != null && TimeSizeForReport.Value > 0 &&
                                             Intervals.All(interval => interval.AreTimesValid);
            AreSettingsValid = !hasErrorsInSaveToFolderOption && !hasErrorsInSendEmailOptions && anySelected &&
                               anyCapabilitiySelected && thereAreCorrectSelections;
        }

        /// <summary>
        /// Asks the analytic module's client to build the custom settings control, seeded with the
        /// task's stored report settings, or null when there are none. It returns early, leaving
        /// any previous control in place, if the module is not registered or its client does not
        /// implement IScheduledReportClient.
        /// </summary>
        private void LoadScheduledReportSettings(AnalyticScheduledTask analyticTask,
            IPluginClientToolSet pluginClientToolSet)
        {
            Guid analyticId = analyticTask.AnalyticId;


            if (!AnalyticModulesRegistry.GetInstance().ModulesById.ContainsKey(analyticId))
            {
                return;
            }
            // The client is created by reflection from the module's ClientType with its
            // parameterless constructor. The `as` makes a client without report support yield null
            // rather than throw.
            var client = (IVideoAnalystClient)Activator.CreateInstance(AnalyticModulesRegistry.GetInstance().ModulesById[analyticId].ClientType) as IScheduledReportClient;
           
            if (client == null)
            {
                return;
            }
            
            IScheduledReportSettings reportSettings = null;
            var report = analyticTask.ReportAction;
            if (report != null)
            {
                reportSettings = report.ReportSettings;
            }

            // Handlers are taken off the previous control before it is replaced, so an old
            // instance can no longer trigger re-checks or type changes on this page.
            if (ScheduledReportSettings != null)
            {
                ScheduledReportSettings.CapabilityChanged -= OnScheduledReportSettingsCapabilityChanged;
                ScheduledReportSettings.SettingsChanged -= OnScheduledReportSettingsChanged;
            }
            ScheduledReportSettings = (IScheduledReportCustomSettings)client.CreateReportSettingsControl(reportSettings, pluginClientToolSet);
            ScheduledReportSettings.CapabilityChanged += OnScheduledReportSettingsCapabilityChanged;
            ScheduledReportSettings.SettingsChanged += OnScheduledReportSettingsChanged;

            // Seeds the type list from the new control's capability. Later changes arrive through
            // CapabilityChanged.
            TypeOfReports = ScheduledReportSettings.Capability.AvailableReportTypes;
        }

        private void OnScheduledReportSettingsCapabilityChanged(IScheduledReportCapability scheduledReportCapability)
        {
            TypeOfReports = scheduledReportCapability.AvailableReportTypes;
            // Keeps the user's report type if the new capability still offers it, and otherwise
            // picks the first offered type or the default value.
            if (!TypeOfReports.Contains(SelectedReportType))
            {
                SelectedReportType = TypeOfReports.FirstOrDefault();
            }
        }

        private void OnScheduledReportSettingsChanged()
        {
            CheckSettings();
        }

        private void DeleteSelectedInterval(object o)
        {
            
            var selectedInterval = o as TimeIntervalSelectorVm;
            if (selectedInterval == null)
            {
                return;
            }
            // Unsubscribes so the removed selector can no longer trigger re-checks. Removing an
            // interval always brings the count below the limit, which re-enables adding.
            selectedInterval.TimeSettingsChanged -= CheckSettings;
            Intervals.Remove(selectedInterval);
            IsAddindNewIntervalEnabled = Intervals.Count != MaxIntervalsCount;
        }

        private void AddNewInterval(object obj)
        {
            var intervalSelection = new TimeIntervalSelectorVm();
            intervalSelection.TimeSettingsChanged += CheckSettings;
            Intervals.Add(intervalSelection);
            if (Intervals.Count == MaxIntervalsCount)
            {
                IsAddindNewIntervalEnabled = false;
            }
        }

        private void OpenFolder(object obj)
        {
            // The informational message is shown before the dialog opens. Only an OK result
            // changes FolderPath, and that change re-validates the folder.
            _userInteractiveService.ShowInfo(Localization.Strings.Common.Action.SaveFrameActionOpenFolderDialogWarning);
            var folderDialog = new FolderBrowserDialog
            {
                ShowNewFolderButton = true
            };
            var dialogResult = folderDialog.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                FolderPath = folderDialog.SelectedPath;
            }
        }

        private void AddServer(object o)
        {
            var serverSettings = _smtpServerProvider.CreateServer();
            // A null result, or a server with a blank user name, is discarded. An accepted server
            // is appended and selected, which validates its From address.
            if (!string.IsNullOrWhiteSpace(serverSettings?.UserName))
            {
                Servers.Add(serverSettings);
                SelectedServerIndex = Servers.Count - 1;
            }
        }

        private void DeleteServer(object o)
        {
            if (SelectedServerIndex < 0 || Servers.Count <= SelectedServerIndex)
            {
                return;
            }
            // After removal the selection moves to the first remaining server, or to -1 when the
            // list is empty. Either way the setter re-validates the From address.
            Servers.RemoveAt(SelectedServerIndex);
            if (Servers.Count > 0)
            {
                SelectedServerIndex = 0;
            }
            else
            {
                SelectedServerIndex = -1;
            }
        }

        private void EditServer(object o)
        {
            // Does nothing without a valid selection.
            if (SelectedServerIndex < 0 || Servers.Count <= SelectedServerIndex)
            {
                return;
            }
            var serverForEdit = Servers[SelectedServerIndex];
            var editedServer = _smtpServerProvider.EditServer(serverForEdit);
            // The edited server replaces the old one at the same position. Assigning the saved
            // index again re-runs the setter, so the From address is re-validated against the
            // edited server.
            var selectedServerIndex = SelectedServerIndex;
            Servers[SelectedServerIndex] = editedServer;
            SelectedServerIndex = selectedServerIndex;
        }

        /// <summary>
        /// Sends only the period length to the plugin's control. It does nothing until the control
        /// has been loaded and a count has been set, and it needs SelectedExportTime to be
        /// non-null.
        /// </summary>
        private void SetReportPeriodInScheduledReportSettings()
        {
            if (ScheduledReportSettings != null)
            {
                if (TimeSizeForReport != null)
                {
                    var reportPeriod = new ReportPeriod(
                        DateTime.UtcNow,
                        TimeSpan.FromHours(TimeSizeForReport.Value * SelectedExportTime.TimeInHours));
                    ScheduledReportSettings.SetReportPeriod(reportPeriod.PeriodLength);
                }
            }
        }
    
    }
}
