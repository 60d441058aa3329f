using System;
using Gardalor.Archiving;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using Localization;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Outgoing archive frames processor: plays the channel's archive on this server through the server's archive frames
    /// receivers and sends each frame, then the EndOfArchiveFrame at the archive's end.
    /// </summary>
    [RequestProcessorRegInfo(NeedAuth = true, NeedConfig = true, NeedLicense = true, NeedSameVersion = false)]
    public class ArchiveFramesRequestProcessor : StreamedRequestProcessor<ArchiveFramesRequest, Object>
    {
        private readonly IAuthorizator _authorizator;
        private readonly ArchiveFramesReceiverFactory _archiveFramesReceiverFactory;
        private readonly DataQueue<Object> _resultQueue;
        private ArchiveFramesReceiverBase _receiver;

        public ArchiveFramesRequestProcessor(IAuthorizator authorizator, ArchiveFramesReceiverFactory archiveFramesReceiverFactory)
        {
            // Holds up to 400 frames; the receiver waits for room while it is full.
            _resultQueue = new DataQueue<Object>(400, true, false);
            _authorizator = authorizator;
            _archiveFramesReceiverFactory = archiveFramesReceiverFactory;

            queueReader = _resultQueue;
            this.MaxSentObjects = 5;
        }

        /// <summary>Done when the receiver's download has ended.</summary>
        protected override bool _WorkDone
        {
            get { return _receiver.Join(0); }
        }

        protected override void _Initialize(ArchiveFramesRequest request)
        {
            var distributor = new FramesDistributor();
            distributor.FramesReceived += frames =>
            {
                if (frames.frame == null)
                {
                    _resultQueue.Enqueue(new EndOfArchiveFrame());
                    return;
                }
                foreach (RawFrameWrapper frame in frames.frame.FrameWithDepends)
                {
                    // The receiver releases its frames after the call: the queue keeps the data.
                    _resultQueue.Enqueue(new RawFrameWrapper(frame.FrameType, frame.TimeStamp, frame.Data));
                }
            };
            _receiver = _archiveFramesReceiverFactory.GetFramesReceiver(request.ReceiverParams, distributor, request.MaxBufferedVideoFrames);
            _receiver.Start();
        }

        protected override void _PrepareDataForSending(ArchiveFramesRequest request) { }

        protected override Exception _ValidateRequestSafe(ArchiveFramesRequest request)
        {
            // The system account plays every channel; a user, the channels whose archive the user's group may see.
            if (_authorizator.AuthenticateSuperUser(AuthInfo) || _authorizator.IsGrantedArchiveForUser(User, request.ReceiverParams.ChannelId))
            {
                return null;
            }
            return new GardalorException(Strings.Common.MsgNotAuthorizated);
        }

        /// <summary>Stops the receiver, then frees a receiver that waits for room in the queue.</summary>
        protected override void _Release()
        {
            _receiver?.Stop();
            _resultQueue.Clear();
        }
    }
}
