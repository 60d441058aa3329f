/*
 * Streams the frames of an archive episode to an authorized client. _Initialize starts a
 * background task that pulls frames into a bounded queue, which the base class reads from and
 * sends. The stream ends once the download has finished and the queue is empty, or immediately on
 * cancellation. Access is checked at validation and again on each server config change, and the
 * download is cancelled if access is lost.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ArchiveEpisodes;
using Gardalor.Config;
using Gardalor.Exceptions;
using Gardalor.Util.TaskUtility;
using Localization;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Outgoing episode frames processor
    /// </summary>
    [RequestProcessorRegInfo(NeedAuth = true, NeedConfig = true, NeedLicense = true, NeedSameVersion = false)]
    public class EpisodeFramesRequestProcessor : StreamedRequestProcessor<EpisodeFramesRequest, Object>
    {
        private readonly IAuthorizator _authorizator;
        private readonly CancellationTokenSource _episodeDownloadCts;
        private readonly ICommonConfigReader _commonConfigReader;
        private readonly DataQueue<Object> _resultQueue;
        private readonly IArchiveEpisodeService _archiveEpisodeService;
        private IArchiveDownloadTracker _episodeFramesDownloadEnumerator;
        private ArchiveEpisodeDownloadStatus _currentDownloadStatus;

        public EpisodeFramesRequestProcessor(
            IAuthorizator authorizator,
            IArchiveEpisodeService archiveEpisodeService,
            ICommonConfigReader commonConfigReader
        )
        {
            // Capacity 400. The producer pauses while the queue is more than half full, so about
            // 200 frames are buffered ahead of sending.
            _resultQueue = new DataQueue<Object>(400, false, false);
            _authorizator = authorizator;
            _archiveEpisodeService = archiveEpisodeService;
            _commonConfigReader = commonConfigReader;
            _episodeDownloadCts = new CancellationTokenSource();

            queueReader = _resultQueue;
            this.MaxSentObjects = 5;
        }

        protected override bool _WorkDone
        {
            get
            {
                if (_episodeDownloadCts.IsCancellationRequested)
                {
                    return true;
                }
                // _currentDownloadStatus is assigned only after the producer loop exits, so this
                // waits for the final status and then for the remaining frames to drain.
                return _currentDownloadStatus != ArchiveEpisodeDownloadStatus.InProcess && _resultQueue.Count == 0;
            }
        }

        protected override void _Initialize(EpisodeFramesRequest request)
        {
            _commonConfigReader.ConfigOnServerChanged += CheckUserAccessPermission;

            TaskLauncher.LaunchTask(
                async () =>
                {
                    _episodeFramesDownloadEnumerator = await _archiveEpisodeService.DownloadArchiveFramesAsync(
                        request.ReceiverParams,
                        request.MaxBufferedVideoFrames,
                        request.EpisodeId,
                        _episodeDownloadCts.Token);
                    while (await _episodeFramesDownloadEnumerator.GetDownloadStatusAsync() == ArchiveEpisodeDownloadStatus.InProcess)
                    {
                        // Polls every 20 ms while the queue is over half full, and stops waiting
                        // as soon as the tracker's status leaves InProcess.
                        while (_resultQueue.IsFilledMoreThanHalf && _episodeFramesDownloadEnumerator.Status == ArchiveEpisodeDownloadStatus.InProcess)
                        {
                            await Task.Delay(20);
                        }
                        _resultQueue.Enqueue(_episodeFramesDownloadEnumerator.CurrentFrame);
                    }
                    _currentDownloadStatus = _episodeFramesDownloadEnumerator.Status;
                    // On EndOfFragment the current frame is queued as well, because the loop exits
                    // before reaching its Enqueue.
                    if (_currentDownloadStatus == ArchiveEpisodeDownloadStatus.EndOfFragment)
                    {
                        _resultQueue.Enqueue(_episodeFramesDownloadEnumerator.CurrentFrame);
                    }
                },
                "Exception during task execution");
        }

        /// <summary>
        /// Empty because frames are produced by the background task started in _Initialize.
        /// </summary>
        protected override void _PrepareDataForSending(EpisodeFramesRequest request) { }

        protected override Exception _ValidateRequestSafe(EpisodeFramesRequest request)
        {
            try
            {
                // Super users pass without the group check. Any exception is logged and returned
                // rather than thrown.
                if (_authorizator.AuthenticateSuperUser(AuthInfo))
                {
                    return null;
                }
                var user = _authorizator.TryGetAuthenticatedUser(AuthInfo);
                if (user == null)
                {
                    return new IncorrectLoginOrPasswordException(Strings.Common.MsgWrongAuthentificate);
                }
                if (!user.Group.CanAccessArchiveEpisodes)
                {
                    return new GardalorException(Strings.Common.MsgNotAuthorizated);
                }
                return null;
            }
            catch (Exception exp)
            {
                LoggerFactory.LogError(exp.ToString());
                return exp;
            }
        }

        protected override void _Release()
        {
            _resultQueue?.Clear();
            // Unsubscribing before Dispose stops a later config change from calling Cancel on a
            // disposed token source, which would throw ObjectDisposedException. Cancelling also
            // stops the background download.
            _commonConfigReader.ConfigOnServerChanged -= CheckUserAccessPermission;
            _episodeDownloadCts.Cancel();
            _episodeDownloadCts.Dispose();
        }

        private void CheckUserAccessPermission()
        {
            try
            {
                // A null user throws here and is logged like any other failure. The download is
                // cancelled only when the user's group no longer has archive episode access.
                if (!_authorizator.TryGetAuthenticatedUser(AuthInfo).Group.CanAccessArchiveEpisodes)
                {
                    _episodeDownloadCts.Cancel();
                }
            }
            catch (Exception exp)
            {
                LoggerFactory.LogException(exp, "Error check user access permission");
            }
        }
    }
}
