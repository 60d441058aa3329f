using System;
using System.Threading.Tasks;
using Configurator.SettingsValidator;
using Configurator.Utils.Validators;
using GUISDK.GuiEngine;
using Localization.Strings.Configurator;

namespace Configurator.TabPermissions.Masters
{
    /// <summary>A new password typed twice; OK hands it on (not hashed) when it is valid and both match.</summary>
    [View(typeof(ChangeUserPasswordView))]
    internal class ChangeUserPasswordVm : ViewModelWithOkCancelOptions
    {
        private readonly IPasswordValidator _passwordValidator;

        public ChangeUserPasswordVm(IPasswordValidator passwordValidator, string title) : base(title)
        {
            _passwordValidator = passwordValidator;
        }

        public event Action<string> NewPasswordNoHash;

        public string Password { get; set; }

        public string PasswordConfirmation { get; set; }

        public string ErrorText
        {
            get { return NotifyPropertyGet(() => ErrorText); }
            private set { NotifyPropertySet(() => ErrorText, value); }
        }

        protected override Task<bool> TryProcessOkAsync()
        {
            if (_passwordValidator.ValidatePassword(Password) != PasswordValidationResult.Valid)
            {
                ErrorText = PermissionsEditor.PasswordEmptyError;
                return Task.FromResult(false);
            }
            if (!_passwordValidator.CheckPasswordsCorrectness(Password, PasswordConfirmation))
            {
                ErrorText = PermissionsEditor.PasswordAreNotEquals;
                return Task.FromResult(false);
            }
            NewPasswordNoHash?.Invoke(Password);
            return Task.FromResult(true);
        }
    }
}
