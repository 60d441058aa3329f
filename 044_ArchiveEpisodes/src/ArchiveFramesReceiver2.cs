/*
 * Runs archive frame downloads through a FramesReceiverWorker inside the ArchiveFramesReceiverBase
 * lifecycle. The constructor builds the worker and wires its events to the base FrameQueue. The
 * download thread function passes its receiver params to the worker. Stop halts the worker,
 * detaches the failure handler and then stops the base.
 */
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.Util;

internal class ArchiveFramesReceiver2 : ArchiveFramesReceiverBase
{
    private readonly FramesReceiverWorker m_ReceiverWorker;

    #region Constructors

    public ArchiveFramesReceiver2(ArchiveIntervalsStorage intervalsStorage, ArchiveFramesReceiverFactory framesReceiverFabric, ArchiveFramesReceiverParams receiverParams, FramesDistributor framesDistributor, int maxBufferedVideoFrames, User user = null, ServerUrls forceServerUrls = null) : base(receiverParams, framesDistributor, maxBufferedVideoFrames)
    {
        // The worker gets the same buffered-frame limit that is passed to the base constructor.
        m_ReceiverWorker = new FramesReceiverWorker(framesReceiverFabric, intervalsStorage, user, forceServerUrls, maxBufferedVideoFrames);
        m_ReceiverWorker.WorkerFailed += m_ReceiverWorker_WorkerFailed;
        // When the worker reports that its frames are received, the frame queue is told the
        // download has ended.
        m_ReceiverWorker.FramesReceived += FrameQueue.NotifyDownloadFramesEnd;
    }
    #endregion Constructors

    #region Stop

    public override void Stop()
    {
        m_ReceiverWorker.Stop();
        m_ReceiverWorker.WorkerFailed -= m_ReceiverWorker_WorkerFailed;
        base.Stop();
    }
    #endregion Stop

    #region Methods
    protected override void ArchiveDownloadFramesWorkFunc(ThreadArgs threadArgs)
    {
        var receiverParams = (ArchiveFramesReceiverParams)threadArgs.Parameter;
        m_ReceiverWorker.ThreadWorkerFunc(receiverParams);
    }

    /// <summary>
    /// Runs on the worker's thread and blocks it until the queue raises either its thread signal or
    /// its stop signal.
    /// </summary>
    void m_ReceiverWorker_WorkerFailed(FrameWithRequestId failedFrame)
    {
        // Polls every 10 ms. If neither signal is ever raised, this loop does not end.
        while (!FrameQueue.IsThreadSignalRequested() && !FrameQueue.IsStopSignalRequested())
        {
            System.Threading.Thread.Sleep(10);
        }
        // A failure is passed to the queue only when the wake-up came from the stop signal. If the
        // thread signal is set, the failed frame is dropped.
        if (!FrameQueue.IsThreadSignalRequested())
        FrameQueue.ProcessWorkerFailed(failedFrame);
    }
    #endregion Methods
}
