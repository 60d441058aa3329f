using System;
using System.Collections.Generic;
using Configurator.TabCameras.TestConnection;
using GUISDK;
using GUISDK.Validators;

namespace Configurator.MainMenu
{
    /// <summary>
    /// How the connection test of each channel ended during this session; a channel whose test failed
    /// shows an error, one not tested yet a warning.
    /// </summary>
    internal class ChannelsTestingStatusStorage : IChannelsTestingStatusStorage
    {
        private readonly Dictionary<Guid, ChannelConnectionTestStatus> _statuses = new Dictionary<Guid, ChannelConnectionTestStatus>();
        private readonly Dictionary<Guid, ValidationResult> _validationResults = new Dictionary<Guid, ValidationResult>();

        public void AddNewChannel(Guid channelId)
        {
            _statuses[channelId] = ChannelConnectionTestStatus.NotYetRun;
            UpdateChannelValidationStatus(channelId);
        }

        public void ChangeChannelTestingStatus(Guid channelId, ChannelConnectionTestStatus newStatus)
        {
            _statuses[channelId] = newStatus;
            UpdateChannelValidationStatus(channelId);
        }

        public ChannelConnectionTestStatus GetChannelTestingStatus(Guid channelId)
        {
            return _statuses[channelId];
        }

        public ValidationResult GetChannelValidationResult(Guid channelId)
        {
            return _validationResults.TryGetValue(channelId, out ValidationResult result) ? result : ValidationResult.Empty;
        }

        public void UpdateChannelValidationStatus(Guid channelId)
        {
            switch (GetChannelTestingStatus(channelId))
            {
                case ChannelConnectionTestStatus.Failed:
                    _validationResults[channelId] = new ValidationResult(ValidationStatus.Error, Localization.Strings.Configurator.ChannelsConfigEditor.ConnectionTestFailed);
                    break;
                case ChannelConnectionTestStatus.NotYetRun:
                    _validationResults[channelId] = new ValidationResult(ValidationStatus.Warning, Localization.Strings.Configurator.ChannelsConfigEditor.ConnectionNotTested);
                    break;
                default:
                    _validationResults[channelId] = ValidationResult.Empty;
                    break;
            }
        }
    }
}
