/*
 * Streams one archive episode over a shared WebSocket connection and hands its frames to a caller
 * one at a time. StartAsync subscribes to the connection's frame and message events, then sends a
 * Start command. Frames tagged with this instance's download ID go into a bounded queue.
 * GetDownloadStatusAsync takes one queued item per call and exposes it as the current frame. The
 * final status is written once through a TaskCompletionSource, either by the server's end message,
 * by a send or dequeue failure, or by caller cancellation, which also sends a Stop command.
 */
using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.ArchiveEpisodes;
using Gardalor.ClientServer.WebSockets;
using Gardalor.RealTimeFrameProviding;
using ServerLib.Owin.WebSockets.DTO;

public class ArchiveEpisodeDownloader : IArchiveDownloadTracker
{
	private readonly WebSocketConnection _archiveAgentClient;
	private readonly long _archiveEpisodeId;
	private readonly ArchiveFramesReceiverParams _archiveFramesReceiverParams;
	private readonly int _archiveFrameResolution;
	/// <summary>
	/// Sent in every command and compared against incoming frames and server messages, so several
	/// downloaders sharing one connection each take only their own data.
	/// </summary>
	private readonly Guid _downloadId = Guid.NewGuid();
	private CancellationTokenRegistration? _cancellationTokenRegistration;
	/// <summary>
	/// Item last taken by GetDownloadStatusAsync, either a RawFrameWrapper or the EndOfArchiveFrame
	/// marker; null before the first dequeue.
	/// </summary>
	private object _userObject;
	private readonly IMcLogger _logger = LoggerFactory.GetLogger("ArchiveEpisodes");

	private readonly AsyncDataQueue<object> _dataQueue = new AsyncDataQueue<object>(400, false, false);

	/// <summary>
	/// Cancelled on caller cancellation, on a terminal server status or on a failed send; it aborts
	/// a pending dequeue and ends the producer's wait loop.
	/// </summary>
	private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

	/// <summary>
	/// Every writer uses TrySetResult, so the first terminal status wins and later ones are
	/// ignored.
	/// </summary>
	private readonly TaskCompletionSource<ArchiveEpisodeDownloadStatus> _completionSource =
		new TaskCompletionSource<ArchiveEpisodeDownloadStatus>();

	public ArchiveEpisodeDownloader(
		WebSocketConnection archiveAgentClient,
		long archiveEpisodeId,
		ArchiveFramesReceiverParams archiveFramesReceiverParams,
		int archiveFrameResolution)
	{
		_archiveAgentClient = archiveAgentClient;
		_archiveEpisodeId = archiveEpisodeId;
		_archiveFramesReceiverParams = archiveFramesReceiverParams;
		_archiveFrameResolution = archiveFrameResolution;
	}

	public object GetCurrentFrame()
	{
		return _userObject;
	}

	public object CurrentFrame => GetCurrentFrame();

	public ArchiveEpisodeDownloadStatus Status => DownloadStatus;

	public ArchiveEpisodeDownloadStatus DownloadStatus
	{
		get
		{
			if (!_completionSource.Task.IsCompleted)
			{
				return ArchiveEpisodeDownloadStatus.InProcess;
			}

			return _completionSource.Task.Result;
		}
	}

	public async Task StartAsync(CancellationToken cancellationToken)
	{
		// Handlers are attached before Start is sent so that no early frame or reply is lost.
		_cancellationTokenRegistration = cancellationToken.Register(OnCancelled);
		_archiveAgentClient.FrameReceived += OnFrameReceived;
		_archiveAgentClient.MessageReceived += OnArchiveEpisodeDownloadServerMessageReceived;
		await SendArchiveEpisodeDownloadMessageAsync(ArchiveEpisodeDownloadMessageCode.Start);
	}

	private void OnCancelled()
	{
		_cancellationTokenRegistration?.Dispose();
		_completionSource.TrySetResult(ArchiveEpisodeDownloadStatus.DownloadCancelled);

		if (!_cancellationTokenSource.IsCancellationRequested)
		{
			_cancellationTokenSource.Cancel();
		}

		// The Stop command runs on the thread pool so the cancellation callback does not wait on a
		// network send.
		Task.Run(InternalStopDownloadAsync);
	}

	public async Task<ArchiveEpisodeDownloadStatus> GetDownloadStatusAsync()
	{
		if (DownloadStatus != ArchiveEpisodeDownloadStatus.InProcess)
		{
			return DownloadStatus;
		}

		try
		{
			// Cancelling the internal token makes this throw, which the catch below handles.
			object dequeuedItem = await _dataQueue.DequeueAsync(_cancellationTokenSource.Token);
			_userObject = dequeuedItem;

			if (dequeuedItem is EndOfArchiveFrame)
			{
				_completionSource.TrySetResult(ArchiveEpisodeDownloadStatus.EndOfFragment);
				_archiveAgentClient.MessageReceived -= OnArchiveEpisodeDownloadServerMessageReceived;
				_archiveAgentClient.FrameReceived -= OnFrameReceived;
			}

			return DownloadStatus;
		}
		catch (Exception)
		{
			// If a status is already set, for example DownloadCancelled from OnCancelled, it
			// stays, and the caller sees that instead of UnknownError.
			_completionSource.TrySetResult(ArchiveEpisodeDownloadStatus.UnknownError);
			return DownloadStatus;
		}
	}

	void OnFrameReceived(Guid downloadId, RawFrameWrapper rawFrameWrapper)
	{
		if (downloadId != _downloadId)
		{
			return;
		}

		// Holds back the connection's event thread in 20 ms steps while the queue is more than
		// half full; once cancelled, the loop exits and the frame is still enqueued.
		while (_dataQueue.IsFilledMoreThanHalf && !_cancellationTokenSource.IsCancellationRequested)
		{
			Thread.Sleep(20);
		}

		_dataQueue.Enqueue(rawFrameWrapper);
	}

	void OnArchiveEpisodeDownloadServerMessageReceived(CommandResponse c)
	{
		if (c.CommandType != CommandType.ArchiveEpisodeDownload)
		{
			return;
		}

		if (c.MessageCode != MessageCode.ArchiveEpisodeDownloadEndedOrCancelled)
		{
			return;
		}

		ProcessArchiveEpisodeDownloadEndedOrCancelled(c);
	}

	void ProcessArchiveEpisodeDownloadEndedOrCancelled(CommandResponse c)
	{
		string jsonString = Encoding.UTF8.GetString(c.Data);

		ArchiveEpisodeDownloadResponseParams archiveEpisodeDownloadResponseParams =
			JsonConvert.DeserializeObject<ArchiveEpisodeDownloadResponseParams>(jsonString);

		if (archiveEpisodeDownloadResponseParams.DownloadId != _downloadId)
		{
			return;
		}

		if (archiveEpisodeDownloadResponseParams.ArchiveEpisodeDownloadStatus == ArchiveEpisodeDownloadStatus.EndOfFragment)
		{
			// The marker is queued behind any buffered frames, so the consumer reads every frame
			// before the status changes to EndOfFragment.
			_dataQueue.Enqueue(new EndOfArchiveFrame());
		}
		else
		{
			// Any other status ends the download at once; because GetDownloadStatusAsync returns
			// early after completion, frames still buffered are not handed out.
			_completionSource.TrySetResult(archiveEpisodeDownloadResponseParams.ArchiveEpisodeDownloadStatus);
			_archiveAgentClient.MessageReceived -= OnArchiveEpisodeDownloadServerMessageReceived;
			_archiveAgentClient.FrameReceived -= OnFrameReceived;

			if (!_cancellationTokenSource.IsCancellationRequested)
			{
				_cancellationTokenSource.Cancel();
			}
		}
	}

	async Task SendArchiveEpisodeDownloadMessageAsync(ArchiveEpisodeDownloadMessageCode messageCode)
	{
		try
		{
			var archiveEpisodeDownloadCommand = new ArchiveEpisodeDownloadCommand(
				_archiveEpisodeId,
				_downloadId,
				messageCode,
				_archiveFramesReceiverParams,
				_archiveFrameResolution);

			await _archiveAgentClient.SendCommandAsync(archiveEpisodeDownloadCommand);
		}
		catch (Exception exception)
		{
			_logger.LogException(
				exception,
				"Error sending a command about the start of the episode load through the archive agent" +
				$"(download ID = {_downloadId}, episode ID = {_archiveEpisodeId}");
			// A failed Start or Stop send ends the download as UnknownError unless a status was
			// already set.
			_completionSource.TrySetResult(ArchiveEpisodeDownloadStatus.UnknownError);

			if (!_cancellationTokenSource.IsCancellationRequested)
			{
				_cancellationTokenSource.Cancel();
			}
		}
	}

	async Task InternalStopDownloadAsync()
	{
		await SendArchiveEpisodeDownloadMessageAsync(ArchiveEpisodeDownloadMessageCode.Stop);
		_archiveAgentClient.MessageReceived -= OnArchiveEpisodeDownloadServerMessageReceived;
		_archiveAgentClient.FrameReceived -= OnFrameReceived;
		_dataQueue.Clear();
	}
}
