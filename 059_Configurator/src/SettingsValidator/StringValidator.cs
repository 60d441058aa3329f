/*
 * Reports an error with the message given at construction when the string is null or empty.
 * Whitespace-only text such as " " passes. ChannelValidationStatusGetter uses it for the device
 * address.
 */
using GUISDK.Validators;
using CommonStrings = Localization.Strings;

namespace Configurator.SettingsValidator
{
	internal class StringValidator : ObjectValidator<string>
	{
		private readonly string _fieldCannotBeEmptyMessage;

		public StringValidator(string fieldCannotBeEmptyMessage)
		{
			_fieldCannotBeEmptyMessage = fieldCannotBeEmptyMessage;
		}

		protected override ValidationResult GetValidationResult()
		{
			if (string.IsNullOrEmpty(ObjectToValidate))
				return new ValidationResult(GUISDK.ValidationStatus.Error, _fieldCannotBeEmptyMessage);

			return new ValidationResult(GUISDK.ValidationStatus.No, string.Empty);
		}
	}
}
