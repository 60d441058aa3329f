using System;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.RealTimeFrameProviding;

/// <summary>
/// A channel of a remote archive as a frame source: the archive's frames receivers (of the remote
/// server) play the channel forward from the asked time; the end of its archive is a disconnect, a
/// failed download an error.
/// </summary>
internal class ArchiveReceiverFrameSource : IFrameSource
{
    private readonly ArchiveFramesReceiverFactory _receiverFactory;
    private readonly Guid _channelId;
    private Action _onError;
    private Action _onDisconnect;
    private ArchiveFramesReceiverBase _receiver;

    public ArchiveReceiverFrameSource(ArchiveFramesReceiverFactory receiverFactory, Guid channelId)
    {
        _receiverFactory = receiverFactory;
        _channelId = channelId;
    }

    public event Action<RawFrameWrapper> NewFrame;

    public void OnError(Action onError) => _onError = onError;

    public void OnDisconnect(Action onDisconnect) => _onDisconnect = onDisconnect;

    public void RequestFrom(DateTime time)
    {
        Stop();
        var distributor = new FramesDistributor();
        distributor.DownloadFailed += failed => _onError?.Invoke();
        distributor.FramesReceived += received =>
        {
            if (received.frame == null)
            {
                _onDisconnect?.Invoke();
                return;
            }
            foreach (RawFrameWrapper frame in received.frame.FrameWithDepends)
            {
                NewFrame?.Invoke(new RawFrameWrapper(frame.FrameType, frame.TimeStamp, frame.Data));
            }
        };
        var start = new FrameLink(_channelId, time, null);
        _receiver = _receiverFactory.GetFramesReceiver(new ArchiveFramesReceiverParams(Guid.Empty, _channelId, start, start, Guid.NewGuid(),
            true, 1, false, false, false, false, SearchTypes.GeForward, false), distributor, 0);
        _receiver.Start();
    }

    public void Stop()
    {
        ArchiveFramesReceiverBase receiver = _receiver;
        _receiver = null;
        if (receiver != null)
        {
            receiver.Stop();
            receiver.Join(5000);
        }
    }
}
