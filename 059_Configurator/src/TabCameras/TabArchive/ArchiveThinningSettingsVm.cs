/*
 * View model for a channel's archive thinning settings, made of two per-layer editor view models
 * plus minimum and maximum archive depth in days. Each setter writes accepted values through to
 * the shared IChannelArchiveThinningSettings object and records any error message in a dictionary
 * that the IDataErrorInfo indexer reads. The minimum depth is also checked by a
 * PositiveDoubleValidator whose result comes back through an event into
 * MinDeepnessValidationResult, but only while layer 1 is enabled. Layer enabled flags flow both
 * ways between this object and the layer view models, and a flag keeps layer 1 from echoing its
 * own change back. IsThinningSettingsCorrect combines the validation results for saving.
 */
using System.Collections.Generic;
using Configurator.SettingsValidator;
using Configurator.TabCameras.CommonConfigLogic;
using GUISDK;
using GUISDK.Controls;
using GUISDK.Helpers;
using GUISDK.Validators;
using Localization;

namespace Configurator.TabCameras.TabArchive
{
	class ArchiveThinningSettingsVm : BaseViewModel, System.ComponentModel.IDataErrorInfo
	{
		public ArchiveThinningLayerSettingsEditorVm ArchiveThinningLayerSettingsEditorVm1
		{
			get { return NotifyPropertyGet(() => ArchiveThinningLayerSettingsEditorVm1); }
			set { NotifyPropertySet(() => ArchiveThinningLayerSettingsEditorVm1, value); }
		}

		public ArchiveThinningLayerSettingsEditorVm ArchiveThinningLayerSettingsEditorVm2
		{
			get { return NotifyPropertyGet(() => ArchiveThinningLayerSettingsEditorVm2); }
			set { NotifyPropertySet(() => ArchiveThinningLayerSettingsEditorVm2, value); }
		}

		public bool? Layer1Enabled
		{
			get { return NotifyPropertyGet(() => Layer1Enabled); }
			set
			{
				NotifyPropertySet(() => Layer1Enabled, value);
				ChannelArchiveSettings.IsLayer1Active = value;
				if (_needNotifyChildrenAboutLayer1EnabledChange)
				{
					// Skipped when the change came from layer 1's own EnabledChanged handler, so
					// the flag is not written back to the view model that reported it.
					ArchiveThinningLayerSettingsEditorVm1.LayerEnabled = value;
				}
				// With layer 1 on, the current minimum depth is revalidated; with it off or null,
				// the minimum-depth check is forced to valid.
				if (value == true)
				{
					_minDeepnessValidator.ResetValidationResult();
					_minDeepnessValidator.UpdateValidationObject(ArchiveMinDeepnessInDays);
				}
				else
				{
					MinDeepnessValidationResult = new ValidationResult(ValidationStatus.Valid, string.Empty);
				}
			}
		}


		public bool? Layer2Enabled
		{
			get { return NotifyPropertyGet(() => Layer2Enabled); }
			set
			{
				NotifyPropertySet(() => Layer2Enabled, value);
				ChannelArchiveSettings.IsLayer2Active = value;
				ArchiveThinningLayerSettingsEditorVm2.LayerEnabled = value;
			}
		}

		public bool ThinningIsEnabled
		{
			get { return NotifyPropertyGet(() => ThinningIsEnabled); }
			set { NotifyPropertySet(() => ThinningIsEnabled, value); }
		}

		public double? ArchiveMinDeepnessInDays
		{
			get { return NotifyPropertyGet(() => ArchiveMinDeepnessInDays); }
			set
			{
				NotifyPropertySet(() => ArchiveMinDeepnessInDays, value);
				
				// Rejected values stay in this property for the view but are not written to
				// ChannelArchiveSettings; only the final branch stores them.
				if (value <= 0)
				{
					SetPropertyValueInvalid(nameof(ArchiveMinDeepnessInDays), Strings.Configurator.ChannelSettingsEditor.ArchiveMinDeepnessZeroWarning);
				}
				else if (value > ArchiveMaxDeepnessInDays && Layer1Enabled != true)
				{
					SetPropertyValueInvalid(nameof(ArchiveMinDeepnessInDays), Strings.Configurator.ChannelSettingsEditor.ArchiveMinDeepnessOffSacaleWarning);
				}
				else
				{
					ChannelArchiveSettings.ArchiveMinDeepnessInDays = value;
					SetPropertyValueValid(nameof(ArchiveMinDeepnessInDays));
				}
				
				if (Layer1Enabled == true)
				{
					_minDeepnessValidator.ResetValidationResult();
					_minDeepnessValidator.UpdateValidationObject(value);
				}
				else
				{
					MinDeepnessValidationResult = new ValidationResult(ValidationStatus.Valid, string.Empty);
				}
			}
		}

		public double? ArchiveMaxDeepnessInDays
		{
			get { return NotifyPropertyGet(() => ArchiveMaxDeepnessInDays); }
			set
			{
				NotifyPropertySet(() => ArchiveMaxDeepnessInDays, value);

				// A maximum below the minimum is rejected first, e.g. Min 10 and Max 5; otherwise
				// positive values are stored and zero or negative gets the zero warning.
				if (value < ArchiveMinDeepnessInDays)
					SetPropertyValueInvalid(nameof(ArchiveMaxDeepnessInDays), Strings.Configurator.ChannelSettingsEditor.ArchiveMaxDeepnessOffSacaleWarning);
				else if (value > 0)
				{
					ChannelArchiveSettings.ArchiveMaxDeepnessInDays = value;
					SetPropertyValueValid(nameof(ArchiveMaxDeepnessInDays));
				}
				else
					SetPropertyValueInvalid(nameof(ArchiveMaxDeepnessInDays), Strings.Configurator.ChannelSettingsEditor.ArchiveMaxDeepnessZeroWarning);
			}
		}

		public ValidationResult MinDeepnessValidationResult
		{
			get { return NotifyPropertyGet(() => MinDeepnessValidationResult); }
			set { NotifyPropertySet(() => MinDeepnessValidationResult, value); }
		}

		public IChannelArchiveThinningSettings ChannelArchiveSettings { get; }

		public ArchiveThinningSettingsVm(IChannelArchiveThinningSettings channelArchiveSettings, IDisabledFeaturesInfo disabledFeaturesInfo)
		{
			ChannelArchiveSettings = channelArchiveSettings;
			// Each layer editor gets its own layer settings object and index, and both report
			// setting edits through the same OnSettingsChanged handler.
			ArchiveThinningLayerSettingsEditorVm1 = new ArchiveThinningLayerSettingsEditorVm(channelArchiveSettings.Layer1Settings, 1);
			ArchiveThinningLayerSettingsEditorVm1.SettingsChanged += OnSettingsChanged;
			ArchiveThinningLayerSettingsEditorVm2 = new ArchiveThinningLayerSettingsEditorVm(channelArchiveSettings.Layer2Settings, 2);
			ArchiveThinningLayerSettingsEditorVm2.SettingsChanged += OnSettingsChanged;
			// Subscribed before the values below are assigned, so the first minimum-depth
			// validation already reaches MinDeepnessValidationResult.
			_minDeepnessValidator.ValidationStatusChanged += OnMinDeepnessValidationResultChanged;
			Layer1Enabled = channelArchiveSettings.IsLayer1Active;
			Layer2Enabled = channelArchiveSettings.IsLayer2Active;
			// The maximum is assigned before the minimum, so the minimum's range check compares
			// against the loaded maximum rather than null; Layer1Enabled is set earlier because
			// that check and the validator path depend on it.
			ArchiveMaxDeepnessInDays = channelArchiveSettings.ArchiveMaxDeepnessInDays;
			ArchiveMinDeepnessInDays = channelArchiveSettings.ArchiveMinDeepnessInDays;
			// Hooked only after the initial assignments, so any EnabledChanged raised while those
			// setters push flags into the layer view models reaches no handler here.
			ArchiveThinningLayerSettingsEditorVm1.EnabledChanged += ArchiveThinningLayerSettingsEditorVm1OnEnabledChanged;
			ArchiveThinningLayerSettingsEditorVm2.EnabledChanged += ArchiveThinningLayerSettingsEditorVm2OnEnabledChanged;
			ThinningIsEnabled = !disabledFeaturesInfo.IsArchiveThinningDisable();
		}

		private void OnSettingsChanged()
		{
			// After any layer setting edit, both enabled flags are written back to the channel
			// settings again.
			ChannelArchiveSettings.IsLayer1Active = Layer1Enabled;
			ChannelArchiveSettings.IsLayer2Active = Layer2Enabled;
		}

		private void OnMinDeepnessValidationResultChanged(ValidationResult validationResult)
		{
			MinDeepnessValidationResult = validationResult;
		}

		private void ArchiveThinningLayerSettingsEditorVm1OnEnabledChanged()
		{
			// Only a switch to false is taken up from layer 1; the flag is cleared around the
			// assignment so the Layer1Enabled setter does not push the value back into the same
			// view model.
			if(ArchiveThinningLayerSettingsEditorVm1.LayerEnabled == false)
			{
				_needNotifyChildrenAboutLayer1EnabledChange = false;
				Layer1Enabled = false;
				_needNotifyChildrenAboutLayer1EnabledChange = true;
			}
		}

		private void ArchiveThinningLayerSettingsEditorVm2OnEnabledChanged()
		{
			var isLayer1Active = ArchiveThinningLayerSettingsEditorVm2.LayerEnabled;
			// A null state from layer 2 is ignored, and the value is assigned only when it
			// differs, which keeps the setter's write-back to layer 2 from running when nothing
			// changed.
			if (isLayer1Active == null)
				return;

			if (Layer2Enabled != isLayer1Active)
				Layer2Enabled = isLayer1Active;
		}

		private readonly PositiveDoubleValidator _minDeepnessValidator = new PositiveDoubleValidator();
		private bool _needNotifyChildrenAboutLayer1EnabledChange = true;


		public string Error { get; set; }
		Dictionary<string, string> _validationErrorByPropertyNames = new Dictionary<string, string>();

		public string this[string columnName]
		{
			get
			{
				// Returning null for a property with no recorded message tells WPF that it has no
				// validation error.
				if (!_validationErrorByPropertyNames.ContainsKey(columnName))
					return null;
				return _validationErrorByPropertyNames[columnName];

			}
		}

		public bool IsThinningSettingsCorrect()
		{
			// Both layers' depth and FPS results are checked whatever their enabled state; any
			// non-valid status makes the settings incorrect.
			var inLayer1RangesValid = (ArchiveThinningLayerSettingsEditorVm1.MaxDeepnessValidationResult.Status == ValidationStatus.Valid)
				&& (ArchiveThinningLayerSettingsEditorVm1.FpsValidationResult.Status == ValidationStatus.Valid);

			var inLayer2RangesValid = (ArchiveThinningLayerSettingsEditorVm2.MaxDeepnessValidationResult.Status == ValidationStatus.Valid)
				&& (ArchiveThinningLayerSettingsEditorVm2.FpsValidationResult.Status == ValidationStatus.Valid);

			return MinDeepnessValidationResult.Status == ValidationStatus.Valid
				&& inLayer1RangesValid
				&& inLayer2RangesValid;
		}

		private void SetPropertyValueValid(string propertyName)
		{
			if (_validationErrorByPropertyNames.ContainsKey(propertyName))
				_validationErrorByPropertyNames.Remove(propertyName);
		}

		private void SetPropertyValueInvalid(string propertyName, string errorMessage)
		{
			// Adds or overwrites, so each property holds at most one message, the latest one.
			if (_validationErrorByPropertyNames.ContainsKey(propertyName))
				_validationErrorByPropertyNames[propertyName] = errorMessage;
			else
				_validationErrorByPropertyNames.Add(propertyName, errorMessage);
		}
	}
}
