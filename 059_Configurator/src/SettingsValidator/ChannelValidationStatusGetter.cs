/*
 * Validates one channel of a CommonConfig in single-channel mode and folds the outcome into one
 * ValidationResult. Each public call does four things in order. It clears earlier results and
 * creates fresh address, model, server binding, analysis and archive validators wired to one
 * shared handler. It then feeds them the channel's current values and asks ValidationResultsHelper
 * to combine what the handler collected. Results reach the list only through status-changed
 * events, so the subscriptions must exist before the validators receive their objects.
 */
using System;
using System.Collections.Generic;
using Gardalor.Config;
using Configurator.Common;
using Configurator.SettingsValidator.Archive;
using Gardalor;
using GUISDK;
using GUISDK.Validators;
using CommonStrings = Localization.Strings;
using Configurator.SettingsValidator.Connection;
using Configurator.TabCameras.CommonConfigLogic;
using Configurator.SettingsValidator.MotionDetection;

namespace Configurator.SettingsValidator
{
	internal class ChannelValidationStatusGetter : IValidationResultProvider
	{
		/// <summary>
		/// Filled through the status-changed events, and cleared at the start of each call to
		/// GetValidationResult, so each call reports only its own results.
		/// </summary>
		private readonly List<ValidationResult> _validationResults = new List<ValidationResult>();

		private ArchiveRecTempValidator _archiveRecTempValidator;
		private ChannelBindingToServerValidator _serverValidator;
		/// <summary>
		/// Set on each public call before the validators are updated, because UpdateValidators
		/// reads it when building the ChannelBindingToServer.
		/// </summary>
		private IChannelServerProvider _channelServerProvider;
		private StringValidator _ipValidator;
		private GuidValidator _modelValidator;
		private AnalyseTempValidator _analyseTempValidator;

		public event Action ValidationResultChanged;

		#region IValidationResultProvider impelmentation

		public ValidationResult GetValidationResult(Gardalor.Config.CommonConfig commonConfig, Guid channelId, IChannelServerProvider channelServerProvider)
		{
			_channelServerProvider = channelServerProvider;
			_validationResults.Clear();
			// Initialization must come before UpdateValidators. The update calls the freshly
			// created validators and relies on their event handlers already being attached.
			InitializeValidators(commonConfig, channelId);
			UpdateValidators(commonConfig, channelId);
			return GetValidationResult();
		}

		public List<ValidationResult> GetValidationResults()
		{
			return _validationResults;
		}

		#endregion

		#region Validation

		private void InitializeValidators(CommonConfig commonConfig, Guid channelId)
		{
			SecChannel channel = commonConfig.ChannelsConfig.GetChannel(channelId);
			ChannelMotionDetectionSettings channelMotionDetectionSettings = new ChannelMotionDetectionSettings(channel);
			ChannelArchiveSettings channelArchiveSettings = new ChannelArchiveSettings(channel);
			OneChannelToServersBinding oneChannelToServersBinding = new OneChannelToServersBinding(commonConfig, channelId);

			// The false argument puts these validators in single-channel mode. For
			// AnalyseTempValidator, that means a null or zero AnalyzeTemp gives an error instead
			// of a group count.
			_archiveRecTempValidator = new ArchiveRecTempValidator(channelArchiveSettings, false);
			_archiveRecTempValidator.ValidationStatusChanged += OnValidationStatusChanged;
			_analyseTempValidator = new AnalyseTempValidator(channelMotionDetectionSettings, false);
			_analyseTempValidator.ValidationStatusChanged += OnValidationStatusChanged;
			// The address and model checks only test for emptiness: a null or empty Ip and a
			// Guid.Empty DevTypeId each produce an error with the given message.
			_ipValidator = new StringValidator(CommonStrings.Configurator.ChannelSettingsEditor.DeviceAddressNotSpecified);
			_ipValidator.ValidationStatusChanged += OnValidationStatusChanged;
			_serverValidator = new ChannelBindingToServerValidator(oneChannelToServersBinding, false);
			_serverValidator.ValidationStatusChanged += OnValidationStatusChanged;
			_modelValidator = new GuidValidator(CommonStrings.Configurator.ChannelSettingsEditor.ModelNotSelected);
			_modelValidator.ValidationStatusChanged += OnValidationStatusChanged;
		}

		private void UpdateValidators(CommonConfig commonConfig, Guid channelId)
		{
			SecChannel channel = commonConfig.ChannelsConfig.GetChannel(channelId);
			string ip = channel.Ip;
			Guid model = channel.DevTypeId;
			_ipValidator.UpdateValidationObject(ip);
			_modelValidator.UpdateValidationObject(model);
			ChannelBindingToServer channelBindingToServer = new ChannelBindingToServer(channelId,
				_channelServerProvider);
			_serverValidator.UpdateValidationObject(channelBindingToServer);
			// These two take no argument. They check the settings wrappers passed to their
			// constructors in InitializeValidators.
			_analyseTempValidator.UpdateValidationObject();
			_archiveRecTempValidator.UpdateValidationObject();
		}

		private ValidationResult GetValidationResult()
		{
			// Passes this provider itself, whose GetValidationResults exposes the list collected
			// during the update.
			ValidationStatus validationStatus = ValidationResultsHelper.GetValidationStatus(this);
			string validationText = ValidationResultsHelper.GetValidationText(this);
			return new ValidationResult(validationStatus, validationText);
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// Appends every reported result without removing duplicates. The list is reset only at the
		/// start of the next public call.
		/// </summary>
		private void OnValidationStatusChanged(ValidationResult validationResult)
		{
			_validationResults.Add(validationResult);
		}
		#endregion
	}
}
