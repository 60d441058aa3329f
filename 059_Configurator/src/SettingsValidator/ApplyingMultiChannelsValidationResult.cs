/*
 * A ValidationResult that is always a warning, whose text is the ApplyToNChannels message
 * formatted with the channel count.
 */
using GUISDK;
using GUISDK.Validators;
using CommonStrings = Localization.Strings;

namespace Configurator.SettingsValidator
{
	internal class ApplyingMultiChannelsValidationResult : ValidationResult
	{
		public ApplyingMultiChannelsValidationResult(int applyingChannelsCount)
			: base(GetValidationStatus(), GetErrorString(applyingChannelsCount))
		{
		}

		private static string GetErrorString(int applyingChannelsCount)
		{
			// The count is the only format argument, so a count of 5 puts 5 into the message.
			return string.Format(CommonStrings.Configurator.ChannelsGroupEditor.ApplyToNChannels, applyingChannelsCount);
		}

		private static ValidationStatus GetValidationStatus()
		{
			return ValidationStatus.Warning;
		}
	}
}
