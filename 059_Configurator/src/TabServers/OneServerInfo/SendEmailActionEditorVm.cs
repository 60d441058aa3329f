/*
 * Backs a dialog that edits the e-mail action stored under ReservingStartedEvent and manages the
 * SMTP servers it can send through. The constructor loads or creates that action, copies its
 * fields into bindable properties and restores the server selection if the stored index is in
 * range. The add, edit and delete commands save the whole server list through SmtpServersProvider
 * straight away, separately from OK. CanProcessOk copies the edited fields back into the action
 * object, which OK saves and the send command runs, so both use the values from its last
 * evaluation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Action_;
using Gardalor.Config;
using Gardalor.Email;
using Gardalor.GUI;
using Gardalor.GUI.Mail;
using Gardalor.RealTimeFrameProviding;
using GUISDK;
using GUISDK.GuiEngine;
using GUISDK.Validators;
using GUISDK.Controls;

namespace Configurator.TabServers.OneServerInfo
{
    [View(typeof(SendEmailActionEditor))]
    public class SendEmailActionEditorVm : ViewModelWithOkCancelOptions
    {
        private readonly EmailValidator _emailValidator;
        private readonly SmtpServersProvider _smtpServersProvider;
        private readonly SystemActionsSettingsController _systemActionsSettingsController;
        private readonly SendEmailSystemAction _emailActionCopy;
        /// <summary>
        /// These type GUIDs are the keys passed to GetOrCreateAction and SaveAction: the event's
        /// selects where the action is stored, the action's selects its kind.
        /// </summary>
        private readonly Guid _reservingStartedEventId = typeof(ReservingStartedEvent).GUID;
        private readonly Guid _sendEmailSystemActionId = typeof(SendEmailSystemAction).GUID;

        public SendEmailActionEditorVm(CommonConfig commonConfig)
            : base(Localization.Strings.Configurator.Monitoring.OpenEmailSettingsWindow, "")
        {
            _smtpServersProvider = new SmtpServersProvider(commonConfig);
            _systemActionsSettingsController = new SystemActionsSettingsController(commonConfig.SystemActionsSettings);
            _emailValidator = new EmailValidator();

            _emailActionCopy = GetActionForEditing(_systemActionsSettingsController);
            AddressTo = _emailActionCopy.AddressTo;
            MailText = _emailActionCopy.MailMessage;

            List<SmtpServer> smtpServersCopy = _smtpServersProvider.GetSmtpServers();
            Servers = new(smtpServersCopy);
            // An out-of-range stored index, such as -1, leaves SelectedIndex and AddressFrom at
            // their defaults.
            if (_emailActionCopy.ServerIndex >= 0 && _emailActionCopy.ServerIndex < Servers.Count)
            {
                SelectedIndex = _emailActionCopy.ServerIndex;
                AddressFrom = Servers[SelectedIndex].CreateAdressFrom();
            }

            AddSmtpServerCommand = new RelayCommand(AddSmtpServer);
            DeleteSmtpServerCommand = new RelayCommand(DeleteSmtpServer);
            EditSmtpServerCommand = new RelayCommand(EditSmtpServer);
            SendMailCommand = new RelayCommand(SendEmail);
        }

        public System.Collections.ObjectModel.ObservableCollection<SmtpServer> Servers { get; }

        public int SelectedIndex
        {
            get { return NotifyPropertyGet(() => SelectedIndex); }
            set { NotifyPropertySet(() => SelectedIndex, value); }
        }

        public string? MailText
        {
            get { return NotifyPropertyGet(() => MailText); }
            set { NotifyPropertySet(() => MailText, value); }
        }

        public string? AddressTo
        {
            get { return NotifyPropertyGet(() => AddressTo); }
            set
            {
                NotifyPropertySet(() => AddressTo, value);
                // Raising a change for the computed validation result makes bound error displays
                // refresh whenever the address changes.
                OnPropertyChanged(nameof(AddressToValidationResult));
            }
        }

        public string? AddressFrom
        {
            get { return NotifyPropertyGet(() => AddressFrom); }
            set
            {
                NotifyPropertySet(() => AddressFrom, value);
                OnPropertyChanged(nameof(AddressFromValidationResult));
            }
        }

        public System.Windows.Input.ICommand AddSmtpServerCommand { get; }
        public System.Windows.Input.ICommand DeleteSmtpServerCommand { get; }
        public System.Windows.Input.ICommand EditSmtpServerCommand { get; }
        public System.Windows.Input.ICommand SendMailCommand { get; }

        /// <summary>
        /// Recomputed from the current address on every read; nothing is cached.
        /// </summary>
        public ValidationResult AddressToValidationResult => _emailValidator.GetValidationResult(AddressTo);

        public ValidationResult AddressFromValidationResult => _emailValidator.GetValidationResult(AddressFrom);

        protected override System.Threading.Tasks.Task<bool> TryProcessOkAsync()
        {
            try
            {
                // A failed save is logged and shown, and false is returned instead of letting the
                // exception escape.
                _systemActionsSettingsController.SaveAction(_reservingStartedEventId, _emailActionCopy);
            }
            catch (Exception ex)
            {
                Gardalor.ExceptionsLogger.WriteAndShowException(ex, "It did not work out to save the action 'Sending Email'");
                return Task.FromResult(false);
            }

            return System.Threading.Tasks.Task.FromResult(true);
        }

        /// <summary>
        /// Runs whenever the view asks whether OK is allowed, and writes into the action each time
        /// as a side effect. AddressFrom is copied only with a valid server selection, so with no
        /// selection the action keeps its previous sender address. OK is allowed only when the
        /// action reports IsConfigurated and both addresses pass the validator.
        /// </summary>
        protected override bool CanProcessOk(object o)
        {
            _emailActionCopy.ServerIndex = SelectedIndex;
            _emailActionCopy.AddressTo = AddressTo;
            _emailActionCopy.MailMessage = MailText;
            if (SelectedIndex >= 0 && SelectedIndex < Servers.Count)
            {
                _emailActionCopy.AddressFrom = AddressFrom;
            }

            if (_emailActionCopy.IsConfigurated
                && AddressFromValidationResult.Status == ValidationStatus.OK
                && AddressToValidationResult.Status == ValidationStatus.OK)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The new server is kept only if its user name is not blank. It then becomes the
        /// selection, e.g. index 2 when two servers already existed, and supplies AddressFrom. The
        /// list is saved after any confirmed dialog, whether or not a server was added.
        /// </summary>
        private void AddSmtpServer(object obj)
        {
            var vm = new SmtpServerSettingsWindowViewModel();
            var settingsWindow = new SmtpServerSettingsWindow(vm) { DataContext = vm };
            var dialogResult = settingsWindow.ShowDialog();

            // Clears any Effect on the currently active window once the modal editor has closed.
            var window = GUIcommon.FindActiveWindow();
            if (window != null)
            {
                window.Effect = null;
            }

            if (dialogResult != true)
            {
                return;
            }

            SmtpServer? server = vm.GetSmtpServer();
            if (!string.IsNullOrWhiteSpace(server?.UserName))
            {
                Servers.Add(server);
                SelectedIndex = Servers.Count - 1;
                AddressFrom = server.CreateAdressFrom();
            }

            _smtpServersProvider.SaveSmtpServers([.. Servers]);
        }

        private void DeleteSmtpServer(object obj)
        {
            if (SelectedIndex < 0 || SelectedIndex >= Servers.Count)
            {
                return;
            }

            // After removal the selection goes back to the first server, not a neighbour. When the
            // list becomes empty, SelectedIndex keeps its old value, now out of range, so the
            // range checks elsewhere treat it as no selection.
            Servers.RemoveAt(SelectedIndex);
            if (Servers.Count != 0)
            {
                SelectedIndex = 0;
                AddressFrom = Servers[0].CreateAdressFrom();
            }
            else
            {
                AddressFrom = string.Empty;
            }
            
            _smtpServersProvider.SaveSmtpServers([.. Servers]);
        }

        /// <summary>
        /// Does nothing without a valid selection.
        /// </summary>
        private void EditSmtpServer(object obj)
        {
            if (SelectedIndex < 0 || SelectedIndex >= Servers.Count)
            {
                return;
            }

            // The editor starts from the selected server; a confirmed result replaces it at the
            // same index and supplies a new AddressFrom.
            var vm = new SmtpServerSettingsWindowViewModel(Servers[SelectedIndex]);
            var settingsWindow = new SmtpServerSettingsWindow(vm) { DataContext = vm, };
            var dialogResult = settingsWindow.ShowDialog();

            var window = GUIcommon.FindActiveWindow();
            if (window != null)
            {
                window.Effect = null;
            }

            if (dialogResult != true)
            {
                return;
            }

            SmtpServer? server = vm.GetSmtpServer();
            int fakeIndex = SelectedIndex;
            Servers[SelectedIndex] = server!;
            SelectedIndex = fakeIndex; //need for generate event for combo
            AddressFrom = server.CreateAdressFrom();

            _smtpServersProvider.SaveSmtpServers([.. Servers]);
        }

        private void SendEmail(object obj)
        {
            // WaitDialog runs RunSendEmailAction while showing a progress message. Its Result
            // holds that method's return value, and the bool cast chooses between the success and
            // error message boxes.
            using var dlg = new WaitDialog(null, Localization.Strings.Common.Action.SendingMail, RunSendEmailAction);
            dlg.Run();
            if ((bool)dlg.Result!)
            {
                ShowMessageBox(Localization.Strings.Common.Action.MailSent, string.Empty, MessageBoxType.OK);
            }
            else
            {
                ShowMessageBox(Localization.Strings.Common.Action.EmailSendError, Localization.Strings.Common.Action.ErrorLabel, MessageBoxType.Error);
            }
        }

        private object RunSendEmailAction(IWaitDialogProgress host)
        {
            // Runs the action with the field values CanProcessOk last copied into it, which may
            // differ from what the form currently shows.
            return _emailActionCopy.TryRun();
        }

        private void ShowMessageBox(string text, string caption, MessageBoxType type)
        {
            McMessageBox.Show(null, text, caption, McMessageBoxButton.OK, type);
        }

        private SendEmailSystemAction GetActionForEditing(SystemActionsSettingsController systemActionsSettingsController)
        {
            // Fetches the action stored for ReservingStartedEvent, or creates one, then injects
            // its dependencies before it is edited or run.
            SendEmailSystemAction emailAction = systemActionsSettingsController.GetOrCreateAction<SendEmailSystemAction>(_reservingStartedEventId, _sendEmailSystemActionId)!;
            GUISDK.Helpers.FieldDependenciesInjectorProvider.GetDependenciesInjector().InjectDependencies(emailAction);

            return emailAction;
        }
    }
}
