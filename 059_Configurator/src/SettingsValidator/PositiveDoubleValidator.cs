/*
 * Accepts only a value above zero. Null, 0 or a negative number give an error with empty text.
 */
using GUISDK.Validators;
using CommonStrings = Localization.Strings;

namespace Configurator.SettingsValidator
{
	internal class PositiveDoubleValidator : ObjectValidator<double?>
	{
		/// <summary>
		/// Clears the PreviousResult held by the base class.
		/// </summary>
		public void ResetValidationResult()
		{
			PreviousResult = null;
		}

		protected override ValidationResult GetValidationResult()
		{
			if ((ObjectToValidate == null) || (ObjectToValidate <= 0))
				return new ValidationResult(GUISDK.ValidationStatus.Error, string.Empty);

			return new ValidationResult(GUISDK.ValidationStatus.No, string.Empty);
		}
	}
}
