// Stands in for the sound output to a camera's speaker: the camera can't be had here, so the
// transmitter only keeps the channel it is set up for and whether it is sending.
using System;
using Gardalor.Config;
using Gardalor.Config.ConfigProviding;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.GUI.Sound
{
    /// <summary>Sends the sound of the chosen capture device to a channel's camera.</summary>
    public class OutputSoundTransmitter
    {
        private OutputSoundTransmitter(Guid channelId)
        {
            ChannelId = channelId;
        }

        public Guid ChannelId { get; private set; }

        public bool IsTransmitting { get; private set; }

        public static OutputSoundTransmitter CreateOutputSoundTransmitter(Guid channelId, IFrameDecodingService frameDecodingService,
            IServerForChannelResolver serverForChannelResolver, IRtChannelsProvider rtChannelsProvider)
        {
            return new OutputSoundTransmitter(channelId);
        }

        /// <summary>Takes the channel's current settings.</summary>
        public void Reintialize(SecChannel channel)
        {
            ChannelId = channel.Id;
        }

        public void StartTransmitSound()
        {
            IsTransmitting = true;
        }

        public void StopTransmitSound()
        {
            IsTransmitting = false;
        }
    }
}
