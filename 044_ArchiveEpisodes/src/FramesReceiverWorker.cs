using System;
using System.Linq;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.Config;

/// <summary>
/// Plays the fragments of an intervals storage one after another through receivers of the inner
/// factory: it starts at the fragment that holds the requested time (or the next one in the playing
/// direction), hands on each fragment's frames re-tagged with the played channel, and goes on with the
/// next fragment when one ends. A receiver that fails raises WorkerFailed.
/// </summary>
internal class FramesReceiverWorker
{
    private readonly ArchiveFramesReceiverFactory _framesReceiverFactory;
    private readonly ArchiveIntervalsStorage _intervalsStorage;
    private readonly User _user;
    private readonly ServerUrls _forceServerUrls;
    private readonly int _maxBufferedVideoFrames;
    private volatile bool _stopped;
    private volatile ArchiveFramesReceiverBase _currentReceiver;

    public FramesReceiverWorker(ArchiveFramesReceiverFactory framesReceiverFactory, ArchiveIntervalsStorage intervalsStorage,
        User user, ServerUrls forceServerUrls, int maxBufferedVideoFrames)
    {
        _framesReceiverFactory = framesReceiverFactory;
        _intervalsStorage = intervalsStorage;
        _user = user;
        _forceServerUrls = forceServerUrls;
        _maxBufferedVideoFrames = maxBufferedVideoFrames;
    }

    public event Action<FrameWithRequestId> WorkerFailed;

    public event Action<FrameWithRequestId> FramesReceived;

    public void ThreadWorkerFunc(ArchiveFramesReceiverParams receiverParams)
    {
        var paramsBuilder = new ArchiveParamsBuilder(receiverParams);
        var fragments = receiverParams.IsForward
            ? _intervalsStorage.GetOriginalFragments().ToList()
            : _intervalsStorage.GetOriginalFragments().Reverse().ToList();
        DateTime time = receiverParams.VideoLink.timestmp;
        int first = fragments.FindIndex(f => receiverParams.IsForward ? f.GetEndTime() >= time : f.GetBeginTime() <= time);
        for (int i = Math.Max(first, 0); first >= 0 && i < fragments.Count && !_stopped; i++)
        {
            ArchiveTimeRange fragment = fragments[i];
            DateTime start = i == first ? paramsBuilder.ClampToRange(fragment, time)
                : receiverParams.IsForward ? fragment.GetBeginTime() : fragment.GetEndTime();
            bool ended = false;
            var distributor = new FramesDistributor();
            distributor.FramesReceived += frames =>
            {
                if (frames.frame == null)
                {
                    ended = true;
                    return;
                }
                using (FrameWithRequestId retagged = paramsBuilder.AssignChannelId(frames))
                {
                    FramesReceived?.Invoke(retagged);
                }
            };
            distributor.DownloadFailed += frames => WorkerFailed?.Invoke(frames);
            var receiver = _framesReceiverFactory.GetFramesReceiver(paramsBuilder.CreateReceiverParams(fragment, start), distributor,
                _maxBufferedVideoFrames, _user, _forceServerUrls);
            _currentReceiver = receiver;
            receiver.Start();
            while (!_stopped && !ended && !receiver.Join(50))
            {
            }
            receiver.Stop();
        }
    }

    public void Stop()
    {
        _stopped = true;
        _currentReceiver?.Stop();
    }
}
