using System;
using Gardalor.GUI;
using GUISDK.Helpers;
using PermissionsEditorStrings = Localization.Strings.Configurator.PermissionsEditor;

namespace Configurator.PermissionsEditor.Masters
{
    /// <summary>
    /// Takes a password and its confirmation as plain text. On a match it hands the text to
    /// OnSuccessChanged, and the caller stores it.
    /// </summary>
    public class ChangeUserPasswordVm : BaseViewModel
    {
        private readonly IMessageBoxServiceProvider _provider;

        public event Action OnClosed;
        public event Action<string> OnSuccessChanged;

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
            // when the command runs.
            get { return new RelayCommand(ChangePassword); }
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

        public ChangeUserPasswordVm(IMessageBoxServiceProvider provider)
        {
            _provider = provider;
        }

        private void ChangePassword(object o)
        {
            if (!CheckPasswordsCorrectness())
            {
                // On a mismatch only a message is shown. The dialog stays open and nothing is
                // raised.
                _provider.ShowInfo(PermissionsEditorStrings.PasswordAreNotEquals);
                return;
            }

            OnSuccessChanged?.Invoke(UserPasswordConfirmNoHash);
        }

        private bool CheckPasswordsCorrectness()
        {
            // Null is treated as an empty string, so both fields empty count as a match and an
            // empty password gets through. The comparison is ordinal and case-sensitive.
            string newPassword = UserPasswordNoHash ?? string.Empty;
            string confirmPassword = UserPasswordConfirmNoHash ?? string.Empty;

            return string.Equals(newPassword, confirmPassword, StringComparison.Ordinal);
        }
    }
}
