/*
 * Declares a password check that returns a PasswordValidationResult, and a bool check of a
 * password against its confirmation.
 */
using System.Security;
using Configurator.SettingsValidator;

namespace Configurator.Utils.Validators
{
	internal interface IPasswordValidator
	{
		PasswordValidationResult ValidatePassword(string password);

		bool CheckPasswordsCorrectness(string password, string confirmPassword);
	}
}
