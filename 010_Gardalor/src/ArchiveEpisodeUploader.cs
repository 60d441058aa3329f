/*
 * Streams an archive episode's frames over a WebSocket connection in packages of ten. After each
 * package it waits for an acknowledgement, resending the current package every 35 seconds until
 * one arrives. UploadAsync sends a start command, launches the package loop in the background and
 * then waits on a completion source. That source is filled by the message handlers, by
 * disconnection or by the caller's cancellation; each of these also cancels a shared token that
 * stops the loop, and the first status set wins. Incoming results and errors are matched to this
 * upload by a per-instance Guid.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Gardalor;
using Gardalor.ArchiveEpisodes;
using Gardalor.ClientServer.WebSockets;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Util;
using Gardalor.Util.TaskUtility;
using Newtonsoft.Json;
using ServerLib.Owin.WebSockets.DTO;
using Timer = System.Timers.Timer;

public class ArchiveEpisodeUploader : IDisposable
{
    /// <summary>
    /// Interval of the resend timer; since System.Timers.Timer repeats by default, an
    /// unacknowledged package is resent every 35 seconds until the timer is stopped.
    /// </summary>
    private const int AckTimeoutMs = 35000;
    private const int FramesPackageSize = 10;
    private readonly WebSocketConnection _connection;
    private readonly IArchiveFrameEnumerator _frameReader;
    private readonly Timer _resendTimer;
    private readonly Guid _uploadId;
    private readonly long _episodeId;

    /// <summary>
    /// Set by the loop once the reader runs out; SendFramesAsync reads it to append the
    /// end-of-archive command, on timer resends as well.
    /// </summary>
    private bool _endOfArchive;

    private readonly IMcLogger _logger =
        LoggerFactory.GetLogger("ArchiveEpisodes");

    /// <summary>
    /// Holds the final status; TrySetResult lets only the first of result, error or disconnect take
    /// effect.
    /// </summary>
    private readonly TaskCompletionSource<ArchiveEpisodeUploadStatus> _uploadCompletion =
        new TaskCompletionSource<ArchiveEpisodeUploadStatus>();

    /// <summary>
    /// Reset before each package is sent, so an acknowledgement for an earlier package cannot
    /// release the next wait.
    /// </summary>
    private readonly ManualResetEvent _packageAcknowledged = new ManualResetEvent(false);
    private readonly CancellationTokenSource _cancellationSource = new CancellationTokenSource();

    private readonly List<RawFrameWrapper> _framesPackage = new List<RawFrameWrapper>(FramesPackageSize);

    public ArchiveEpisodeUploader(
        WebSocketConnection connection,
        long episodeId,
        IArchiveFrameEnumerator frameReader)
    {
        _connection = connection;
        // Subscribed at construction and removed only in Dispose, so a dropped connection ends the
        // upload with Interrupted.
        _connection.Disconnected +=
            OnDisconnected;
        _episodeId = episodeId;
        _frameReader = frameReader;
        _resendTimer = new Timer(AckTimeoutMs);
        _resendTimer.Elapsed += OnTimerElapsed;
        // Tags every frame and command of this upload; results and errors naming other ids are
        // ignored.
        _uploadId = Guid.NewGuid();
    }

    public async Task<ArchiveEpisodeUploadStatus> UploadAsync(CancellationToken cancellationToken)
    {
        // The caller's cancellation ends the upload as a lost connection does.
        var registration = cancellationToken.Register(OnDisconnected);

        _connection.MessageReceived += OnMessageReceived;

        await SendUploadCommandAsync(ArchiveEpisodeUploadMessageCode.StartUpload);

        // The loop runs unawaited; its outcome reaches the caller only through _uploadCompletion.
        TaskLauncher.LaunchTask(RunMaintenanceAsync, "Exception during task execution");
        // Completes through a result, an error, a disconnect or the caller's cancellation, which
        // also stops sending.
        await _uploadCompletion.Task;

        registration.Dispose();
        _connection.MessageReceived -= OnMessageReceived;

        // The task has completed by now, so Result returns without blocking.
        return _uploadCompletion.Task.Result;
    }

    private async Task MaintainEpisodeAsync(CancellationToken cancellationToken)
    {
        try
        {
            _endOfArchive = false;

            do
            {
                _framesPackage.Clear();
                // With 23 frames the packages hold 10, 10 and 3. With exactly 20, a third, empty
                // package is made, so only the end-of-archive command goes out in that round.
                while (_framesPackage.Count < FramesPackageSize && !cancellationToken.IsCancellationRequested)
                {
                    if (!await _frameReader.MoveNextAsync())
                    {
                        _endOfArchive = true;
                        break;
                    }
                    var frame = _frameReader.CurrentFrame;
                    _framesPackage.Add(frame);
                }

                // A package filled while cancellation arrived is dropped rather than sent.
                if (cancellationToken.IsCancellationRequested)
                {
                    _resendTimer.Stop();
                    return;
                }

                _packageAcknowledged.Reset();
                await SendFramesAsync();
                // Started after the first send so the timer covers only the wait; stopped once the
                // acknowledgement arrives.
                _resendTimer.Start();
                await _packageAcknowledged.WaitOneAsync(cancellationToken);
                _resendTimer.Stop();

            } while (!cancellationToken.IsCancellationRequested && !_endOfArchive);
        }
        catch (TaskCanceledException e)
        {
            // Cancellation comes from CancelUpload, whose callers set the status themselves, so no
            // result is set here.
            _logger.LogException(e, "Saving episode canceled");
        }
        catch (Exception e)
        {
            _logger.LogException(e, "Error while maintaining an episode.");
            // Other failures end the upload with Error so that UploadAsync is released.
            _uploadCompletion.TrySetResult(ArchiveEpisodeUploadStatus.Error);
        }
        finally
        {
            _resendTimer.Stop();
        }
    }

    private async Task SendUploadCommandAsync(ArchiveEpisodeUploadMessageCode messageCode)
    {
        var command = new ArchiveEpisodeUploadCommand(_episodeId, _uploadId, messageCode);
        await _connection.SendCommandAsync(command);
    }

    private async Task SendFramesAsync()
    {
        try
        {
            // Timer resends reuse this same list, so they repeat the package currently awaiting
            // acknowledgement.
            foreach (var raw in _framesPackage)
            {
                var rawMsg = FrameMessageCodec.Serialize(raw, _uploadId);
                await _connection.SendBytesAsync(rawMsg);
            }
        }
        catch (Exception ex)
        {
            _logger.LogException(ex,
                "Error when sending a package of the Episode frame." +
                "Possible cause: breaking the web socket connection.");
        }

        // The end-of-archive command follows the final package's frames.
        if (!_endOfArchive)
            return;

        try
        {
            await SendUploadCommandAsync(ArchiveEpisodeUploadMessageCode.EndOfArchive);
        }
        catch (Exception ex)
        {
            _logger.LogException(ex,
                "Error when sending the end of the archive." +
                "Possible cause: breaking the web socket connection.");
        }
    }

    private void OnMessageReceived(CommandResponse message)
    {
        // Only message service responses concern this upload; everything else on the connection is
        // ignored.
        if (message.GetCommandType() != CommandType.MessageService)
            return;

        var messageCode = message.GetMessageCode();
        switch (messageCode)
        {
            case MessageCode.ArchiveEpisodeUploadResult:
                OnUploadResult(message);
                break;

            case MessageCode.Error:
                OnError(message);
                break;

            case MessageCode.Ok:
                // Ok carries no upload id here, so any Ok message service response releases the
                // wait.
                OnPackageAcknowledged();
                break;
        }
    }

    private void OnPackageAcknowledged()
    {
        _packageAcknowledged.Set();
    }

    private void OnUploadResult(CommandResponse message)
    {
        var content = Encoding.UTF8.GetString(message.GetContent());
        var response = JsonConvert.DeserializeObject<ArchiveEpisodeUploadResponse>(content);
        // Results for other uploads sharing the connection are skipped.
        if (response.UploadId != _uploadId)
            return;

        CancelUpload();
        _uploadCompletion.TrySetResult(response.UploadStatus);
    }

    private void OnError(CommandResponse message)
    {
        var content = Encoding.UTF8.GetString(message.GetContent());
        var errorMessage = JsonConvert.DeserializeObject<Gardalor.Network.WebSockets.Dto.ErrorResponse>(content).ErrorParams.Message;

        // Errors are matched by finding this upload's Guid text inside the message.
        if (!errorMessage.Contains(_uploadId.ToString()))
            return;

        _logger.LogError($"Error while uploading archive episode {_episodeId}. Message: {errorMessage}");

        CancelUpload();
        _uploadCompletion.TrySetResult(ArchiveEpisodeUploadStatus.Error);
    }

    private void OnDisconnected()
    {
        CancelUpload();
        // Also reached through the caller's cancellation token; Interrupted takes effect only if
        // no status was set first.
        _uploadCompletion.TrySetResult(ArchiveEpisodeUploadStatus.Interrupted);
    }

    private async void OnTimerElapsed(object sender, ElapsedEventArgs e)
    {
        // Resends the current package and, if the archive has ended, the end-of-archive command
        // again.
        await SendFramesAsync();
    }

    private void CancelUpload()
    {
        // Several handlers may call this; only the first one cancels.
        if (_cancellationSource.IsCancellationRequested)
            return;

        _cancellationSource.Cancel();
    }

    private async Task RunMaintenanceAsync()
    {
        await MaintainEpisodeAsync(_cancellationSource.Token);
    }

    public void Dispose()
    {
        // Removes both handlers so the connection stops calling into this instance.
        _connection.MessageReceived -= OnMessageReceived;
        _connection.Disconnected -= OnDisconnected;

        _resendTimer?.Dispose();
        _packageAcknowledged?.Dispose();
        _cancellationSource?.Dispose();
    }
}
