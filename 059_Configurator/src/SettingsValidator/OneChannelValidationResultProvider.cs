/*
 * Combines two checks for one channel into a validation result. One is the last connection test
 * status from the testing status storage; the other is the config checks run by
 * ChannelValidationStatusGetter. Nothing is cached, so each call to GetValidationResults builds
 * new validators and reads the storage and the config again.
 */
using Gardalor.Config;
using Configurator.Common;
using Configurator.SettingsValidator.Connection;
using Configurator.MainMenu;
using Configurator.TabCameras.TestConnection;
using GUISDK;
using GUISDK.Validators;
using System;
using System.Collections.Generic;

namespace Configurator.SettingsValidator
{
	internal class OneChannelValidationResultProvider : IValidationResultProvider
	{
		private readonly Guid _channelId;
		private readonly CommonConfig _commonConfig;
		private readonly IChannelsTestingStatusStorage _channelsTestingStatusStorage;
		private readonly IChannelServerProvider _channelServerProvider;

		public OneChannelValidationResultProvider(Guid channelId, CommonConfig commonConfig, IChannelsTestingStatusStorage channelsTestingStatusStorage,
			IChannelServerProvider channelServerProvider)
		{
			_channelId = channelId;
			_commonConfig = commonConfig;
			_channelsTestingStatusStorage = channelsTestingStatusStorage;
			_channelServerProvider = channelServerProvider;
		}

		#region IValidationResultProvider implementation

		public event Action ValidationResultChanged;

		public List<ValidationResult> GetValidationResults()
		{
			List<ValidationResult> validationResults = new List<ValidationResult>();
			// The stored status seeds the test validator before its result is taken.
			ChannelTestValidator channelTestValidator = new ChannelTestValidator();
			ChannelConnectionTestStatus channelTestingStatus = _channelsTestingStatusStorage.GetChannelTestingStatus(_channelId);
			channelTestValidator.SetInitialTestingStatus(channelTestingStatus);
			ChannelValidationStatusGetter channelValidationStatusGetter = new ChannelValidationStatusGetter();
			ValidationResult channelValidationStatusResult = channelValidationStatusGetter.GetValidationResult(_commonConfig, _channelId, _channelServerProvider);
			// The list always holds two entries: the test result first and the configuration
			// result second.
			validationResults.Add(channelTestValidator.GetTestValidationResult());
			validationResults.Add(channelValidationStatusResult);
			return validationResults;
		}

		public ValidationResult GetValidationResult()
		{
			// Passes this provider to ValidationResultsHelper, just as
			// ChannelValidationStatusGetter does for its own results.
			ValidationStatus validationStatus = ValidationResultsHelper.GetValidationStatus(this);
			string validationText = ValidationResultsHelper.GetValidationText(this);
			return new ValidationResult(validationStatus, validationText);
		}

		#endregion
	}
}
