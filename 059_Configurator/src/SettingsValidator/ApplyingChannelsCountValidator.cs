/*
 * Turns an EnabledFeatureSettings into a warning that tells how many channels a group edit will
 * switch. The counts come from its IMultiChannelValidator, and any missing input gives the empty
 * result instead.
 */
using GUISDK.Validators;
using CommonStrings = Localization.Strings;
using Configurator.SettingsValidator.MotionDetection;

namespace Configurator.SettingsValidator
{
	internal class ApplyingChannelsCountValidator : ObjectValidator<EnabledFeatureSettings>
	{
		protected sealed override ValidationResult GetValidationResult()
		{
			if (ObjectToValidate == null)
				return GetEmptyValidationResult();

			if (!ObjectToValidate.IsGroupSettings)
				return GetEmptyValidationResult();

			if (ObjectToValidate.MultiChannelValidator == null)
				return GetEmptyValidationResult();

			if (ObjectToValidate.IsFeatureEnabled == null)
				return GetEmptyValidationResult();

			IMultiChannelValidator multiChannelValidator = ObjectToValidate.MultiChannelValidator;
			int allChannelsCount = GetTotalChannelsCount();
			// -1 marks that no count was available. It survives only when the validator returns
			// null for the enabled count.
			int channelsToSwitchFeature = -1;
			if (ObjectToValidate.IsFeatureEnabled == true)
			{
				// When the feature is switched on, the count of enabled channels is used as it is.
				int? countChannelsWithFeatureEnabled = multiChannelValidator.GetCountOfChannelsWithFeatureEnabled();
				if (countChannelsWithFeatureEnabled.HasValue)
					channelsToSwitchFeature = countChannelsWithFeatureEnabled.Value;
			}
			else
			{
				int? countChannelsWithFeatureEnabled = multiChannelValidator.GetCountOfChannelsWithFeatureEnabled();
				if (countChannelsWithFeatureEnabled.HasValue)
					channelsToSwitchFeature = allChannelsCount - countChannelsWithFeatureEnabled.Value;
			}

			if (channelsToSwitchFeature == -1)
				return GetEmptyValidationResult();

			return new ApplyingMultiChannelsValidationResult(channelsToSwitchFeature);
		}
		private int GetTotalChannelsCount()
		{
			return ObjectToValidate.MultiChannelValidator.GetAllChannelsCount();
		}
	}
}
