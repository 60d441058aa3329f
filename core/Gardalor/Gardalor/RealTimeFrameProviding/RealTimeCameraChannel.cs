using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>A camera channel as the program runs it: commands to the channel go through its command processor.</summary>
    public class RealTimeCameraChannel
    {
        public RealTimeCameraChannel(Guid channelId, CommandProcessor commandProcessor)
        {
            ChannelId = channelId;
            CommandProcessor = commandProcessor;
        }

        /// <summary>A channel a viewer opens by itself, before its channel definition is known.</summary>
        public RealTimeCameraChannel(bool receiveVideo, bool receiveSound)
        {
            ReceiveVideo = receiveVideo;
            ReceiveSound = receiveSound;
        }

        public Guid ChannelId { get; set; }

        public bool ReceiveVideo { get; }

        public bool ReceiveSound { get; }

        public CameraService CameraService { get; set; }

        /// <summary>Runs the channel's commands (PTZ, outputs, recording).</summary>
        public CommandProcessor CommandProcessor { get; set; }

        /// <summary>The server that gives the channel; null while no server is known.</summary>
        public Gardalor.ClientServer.ServerUrls ServerUrls { get; set; }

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

        public void StopReceivingFrames(ChannelStreamTypes streamType)
        {
            CameraService.StopReceiving(streamType);
        }

        public void ExecCommand(ChannelCommand command, bool useAsyncMode)
        {
            CommandProcessor.ExecCommand(command, useAsyncMode);
        }

        private readonly System.Collections.Generic.Dictionary<Guid, ChannelEventQueue> _eventQueues =
            new System.Collections.Generic.Dictionary<Guid, ChannelEventQueue>();

        private readonly Statistics.StreamsStatistics _streamsStatistics = new Statistics.StreamsStatistics();

        /// <summary>The queue gets the channel's events (from its device) until it is detached by the same cookie.</summary>
        public void AttachEventQueue(Guid cookie, ChannelEventQueue eventQueue)
        {
            lock (_eventQueues)
            {
                _eventQueues[cookie] = eventQueue;
            }
        }

        public void DetachEventQueue(Guid cookie)
        {
            lock (_eventQueues)
            {
                _eventQueues.Remove(cookie);
            }
        }

        /// <summary>Hands an event of the channel's device to the attached queues.</summary>
        public void DistributeEvent(CoreEvent coreEvent)
        {
            lock (_eventQueues)
            {
                foreach (ChannelEventQueue eventQueue in _eventQueues.Values)
                {
                    eventQueue.Enqueue(coreEvent);
                }
            }
        }

        /// <summary>The statistics of the streams the channel receives (none while no camera stream runs).</summary>
        public Statistics.StreamsStatistics GetStreamsStatistics()
        {
            return _streamsStatistics;
        }

        /// <summary>The consumers' queues of the stream's frames, by consumer.</summary>
        private readonly System.Collections.Generic.Dictionary<Tuple<ChannelStreamTypes, Guid>, AsyncDataQueue<FrameRef>> _frameQueues =
            new System.Collections.Generic.Dictionary<Tuple<ChannelStreamTypes, Guid>, AsyncDataQueue<FrameRef>>();

        /// <summary>The consumer takes the stream's frames from its queue until it detaches it.</summary>
        public void AttachFrameQueue(ChannelStreamTypes streamType, Guid consumerId, AsyncDataQueue<FrameRef> queue)
        {
            lock (_frameQueues)
            {
                _frameQueues[Tuple.Create(streamType, consumerId)] = queue;
            }
        }

        public void DetachFrameQueue(ChannelStreamTypes streamType, Guid consumerId)
        {
            lock (_frameQueues)
            {
                _frameQueues.Remove(Tuple.Create(streamType, consumerId));
            }
        }
    }
}
