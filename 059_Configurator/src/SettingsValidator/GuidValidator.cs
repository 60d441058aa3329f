/*
 * Flags Guid.Empty as an error carrying the message supplied at construction, and lets any other
 * Guid pass. ChannelValidationStatusGetter uses it for the channel's device type id.
 */
using System;
using GUISDK.Validators;
using CommonStrings = Localization.Strings;

namespace Configurator.SettingsValidator
{
	internal class GuidValidator : ObjectValidator<Guid>
	{
		private readonly string _fieldCannotBeEmptyMessage;

		public GuidValidator(string fieldCannotBeEmptyMessage)
		{
			_fieldCannotBeEmptyMessage = fieldCannotBeEmptyMessage;
		}
		protected override ValidationResult GetValidationResult()
		{
			if (ObjectToValidate == Guid.Empty)
				return new ValidationResult(GUISDK.ValidationStatus.Error, _fieldCannotBeEmptyMessage);

			return new ValidationResult(GUISDK.ValidationStatus.No, string.Empty);
		}
	}
}
