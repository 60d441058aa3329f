/*
 * Checks password length, and whether a password and its confirmation match.
 */
using Gardalor;
using Configurator.Utils.Validators;

namespace Configurator.SettingsValidator
{
	internal class PasswordValidator : IPasswordValidator
	{
		private readonly int _minLength;
		private readonly int _maxLength;

		public PasswordValidator()
		{
			// With bounds of 1 and int.MaxValue, every non-empty string is valid. Null and empty
			// are rejected before the length test.
			_minLength = 1;
			_maxLength = int.MaxValue;
		}

		public PasswordValidationResult ValidatePassword(string password)
		{
			if (string.IsNullOrEmpty(password))
			{
				return PasswordValidationResult.Invalid;
			}

			int passwordLength = password.Length;
			if (passwordLength < _minLength || passwordLength > _maxLength)
			{
				return PasswordValidationResult.Invalid;
			}

			return PasswordValidationResult.Valid;
		}

		public bool CheckPasswordsCorrectness(string password, string confirmPassword)
		{
			// The two entries are compared by their MD5Helper hashes, so equal inputs always
			// match.
			string passwordMD5Hashed = MD5Helper.MD5HashWithCheckEmpty(password);
			string confirmPasswordMD5Hashed = MD5Helper.MD5HashWithCheckEmpty(confirmPassword);
			return passwordMD5Hashed == confirmPasswordMD5Hashed;
		}
	}
}
