using System;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.GUI;
using Configurator.Utils.Validators;
using GUISDK;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using PermissionsEditorStrings = Localization.Strings.Configurator.PermissionsEditor;

namespace Configurator.TabPermissions.Masters
{
    /// <summary>
    /// Takes a password and its confirmation as plain text. On a match it hands the text to
    /// NewPasswordNoHash, and the caller stores it.
    /// </summary>
    [View(typeof(ChangeUserPassword))]
    internal class ChangeUserPasswordVm : ViewModelWithOkCancelOptions
    {
        [InjectableField] private readonly IUserInteractiveService _provider;
        private readonly IPasswordValidator _passwordValidator;

        public event Action OnClosed;
        public event Action<string> NewPasswordNoHash;

        public string UserPasswordNoHash
        {
            get { return NotifyPropertyGet(() => UserPasswordNoHash); }
            set { NotifyPropertySet(() => UserPasswordNoHash, value); }
        }
        
        public string UserPasswordConfirmNoHash
        {
            get { return NotifyPropertyGet(() => UserPasswordConfirmNoHash); }
            set { NotifyPropertySet(() => UserPasswordConfirmNoHash, value); }
        }

        public RelayCommand ChangePasswordCommand
        {
            // A new command is returned on every read. It has no CanExecute, so checking happens
            // when the command runs; the window closes once it went through.
            get { return new RelayCommand(OnOk); }
        }

        public RelayCommand CancelChangePasswordCommand
        {
            get
            {
                return new RelayCommand(o =>
                {
                    OnClosed?.Invoke();
                });
            }
        }

        public ChangeUserPasswordVm(IPasswordValidator passwordValidator, string title) : base(title)
        {
            _passwordValidator = passwordValidator;
        }

        protected override Task<bool> TryProcessOkAsync()
        {
            if (!CheckPasswordsCorrectness())
            {
                // On a mismatch only a message is shown. The dialog stays open and nothing is
                // raised.
                _provider.ShowInfo(PermissionsEditorStrings.PasswordAreNotEquals);
                return Task.FromResult(false);
            }

            NewPasswordNoHash?.Invoke(UserPasswordConfirmNoHash);
            return Task.FromResult(true);
        }

        private bool CheckPasswordsCorrectness()
        {
            // Null is treated as an empty string, so both fields empty count as a match and an
            // empty password gets through. The comparison is case-sensitive.
            string newPassword = UserPasswordNoHash ?? string.Empty;
            string confirmPassword = UserPasswordConfirmNoHash ?? string.Empty;

            return _passwordValidator.CheckPasswordsCorrectness(newPassword, confirmPassword);
        }
    }
}
