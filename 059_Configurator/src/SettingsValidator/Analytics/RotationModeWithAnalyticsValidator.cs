/*
 * Raises a warning when the stream used for analysis has a nonzero rotation mode, and otherwise
 * reports no issue.
 */
using Configurator.Common;
using GUISDK.Validators;
using CommonStrings = Localization.Strings;

namespace Configurator.SettingsValidator.Analytics
{
	internal class RotationModeWithAnalyticsValidator : ObjectValidator<ICameraStreamsSettingsEditor>
	{
		protected override ValidationResult GetValidationResult()
		{
			// A null AnalyseStreamType falls back to its type's default value, so the lookup still
			// picks a stream entry.
			if (ObjectToValidate.CameraStreamSettings[ObjectToValidate.AnalyseStreamType.GetValueOrDefault()].RotationMode != 0)
				return new ValidationResult(GUISDK.ValidationStatus.Warning, CommonStrings.Configurator.ChannelTab.CameraHasRotationModeWithAnalytics);

			return new ValidationResult(GUISDK.ValidationStatus.No, string.Empty);
		}
	}
}
