/*
 * Keeps per-channel state keyed by channel Guid: channels are added, their connection test status
 * is set and read, and a validation result is refreshed by UpdateChannelValidationStatus and read
 * by GetChannelValidationResult.
 */
using System;

using GUISDK.Validators;

namespace Configurator.MainMenu
{
    internal interface IChannelsTestingStatusStorage
    {
        void AddNewChannel(Guid channelId);
        void ChangeChannelTestingStatus(
            Guid channelId,
            TabCameras.TestConnection.ChannelConnectionTestStatus newStatus);
        TabCameras.TestConnection.ChannelConnectionTestStatus GetChannelTestingStatus(Guid channelId);

        ValidationResult GetChannelValidationResult(Guid channelId);

        void UpdateChannelValidationStatus(Guid channelId);
    }
}
