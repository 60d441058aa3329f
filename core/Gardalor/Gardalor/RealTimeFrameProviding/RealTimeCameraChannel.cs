using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>A camera channel as the program runs it: commands to the channel go through its command processor.</summary>
    public class RealTimeCameraChannel
    {
        private readonly CommandProcessor _commandProcessor;

        public RealTimeCameraChannel(Guid channelId, CommandProcessor commandProcessor)
        {
            ChannelId = channelId;
            _commandProcessor = commandProcessor;
        }

        /// <summary>A channel a viewer opens by itself, before its channel definition is known.</summary>
        public RealTimeCameraChannel(bool receiveVideo, bool receiveSound)
        {
            ReceiveVideo = receiveVideo;
            ReceiveSound = receiveSound;
        }

        public Guid ChannelId { get; private set; }

        public bool ReceiveVideo { get; }

        public bool ReceiveSound { get; }

        public CameraService CameraService { get; set; }

        public Gardalor.Config.SecChannel ChDef
        {
            get { return _chDef; }
            set
            {
                _chDef = value;
                ChannelId = value?.Id ?? Guid.Empty;
            }
        }

        private Gardalor.Config.SecChannel _chDef;

        public string Name => _chDef?.Name ?? string.Empty;

        /// <summary>Asks the camera service for the frames of the stream.</summary>
        public void StartReceivingFrames(ChannelStreamTypes streamType)
        {
            CameraService.StartReceiving(streamType);
        }

        public void ExecCommand(ChannelCommand command, bool useAsyncMode)
        {
            _commandProcessor.ExecCommand(command, useAsyncMode);
        }
    }
}
