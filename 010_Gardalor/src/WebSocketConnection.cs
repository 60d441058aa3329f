/*
 * Keeps one reconnecting WebSocket client to a server and carries request/response commands over
 * it, trying the local URL first and falling back to the external one. Connection changes are
 * serialized through _connectionLock, and all socket sends go through _sendLock. Commands go out
 * as JSON and wait in _pendingRequests by request id until OnSocketMessage matches a response.
 * Binary messages that start with the codec marker are raised as frames instead. After a close,
 * OnSocketClosed retries with a growing delay until it connects or _shouldBeConnected is cleared.
 */
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ClientServer.WebSockets;
using Gardalor.Network.WebSockets;
using Gardalor.Network.WebSockets.Dto;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Util.TaskUtility;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;

public class WebSocketConnection : IDisposable
{
	public WebSocketConnection(WebSocketClientParams settings, ServersUrlAvailabilityMonitor urlMonitor)
	{
		_settings = settings;
		_urlMonitor = urlMonitor;
	}

	public bool IsConnected
	{
		get
		{
			return _isConnected;
		}
		private set
		{
			_isConnected = value;
		}
	}

	public ServerUrls ServerAddresses
	{
		get
		{
			return _settings.WebSocketUrls;
		}
	}


	/// <summary>
	/// Repeated calls do nothing because of _disposed. Clearing _shouldBeConnected makes a
	/// reconnect loop that is waiting in OnSocketClosed return after its delay without
	/// reconnecting. Only ReconnectDelayMaxed and Disconnected lose their subscribers.
	/// </summary>
	public void Dispose()
	{
		if (_disposed)
		{
			return;
		}
		_disposed = true;
		_shouldBeConnected = false;
		if (_socket != null)
		{
			ReleaseSocket();
		}
		_urlMonitor.RemoveUrlAvailableHandler(OnLocalUrlAvailable);
		ReconnectDelayMaxed = null;
		Disconnected = null;
		_sendLock.Dispose();
		_keepAliveTimer.Dispose();
		_connectionLock.Dispose();
	}

	/// <summary>
	/// Failures are not rethrown. They are logged and passed to OnSocketClosed, which starts the
	/// retry loop because _shouldBeConnected is already true.
	/// </summary>
	public async Task StartAsync()
	{
		try
		{
			await _connectionLock.WaitAsync();
			try
			{
				_shouldBeConnected = true;
				await ConnectWithFallbackAsync();
			}
			finally
			{
				_connectionLock.Release();
			}
		}
		catch (Exception exception)
		{
			_logger.LogException(exception, "Error trying to start a web socket connection. " + string.Format("Url = {0}", _settings.WebSocketUrls));
			OnSocketClosed(WebSocketCloseStatusExtension.InternalServerError);
		}
	}

	public async Task StopAsync()
	{
		await _connectionLock.WaitAsync();
		try
		{
			_shouldBeConnected = false;
			await CloseSocketAsync();
		}
		finally
		{
			_connectionLock.Release();
		}
	}

	/// <summary>
	/// ShutdownCompleted fires only after StopAsync has closed the socket.
	/// </summary>
	public async Task ShutdownAsync()
	{
		await StopAsync();
		Action handler = ShutdownCompleted;
		if (handler != null)
		{
			handler();
		}
	}

	/// <summary>
	/// Binary sends share _sendLock with text commands, so the two never overlap on the socket.
	/// </summary>
	public async Task SendBytesAsync(byte[] data)
	{
		if (!IsConnected)
		{
			throw new WebSocketClosedException();
		}
		await _sendLock.WaitAsync();
		try
		{
			await _socket.SendBinaryAsync(data);
		}
		finally
		{
			_sendLock.Release();
		}
	}

	/// <summary>
	/// An InvalidOperationException from sending reaches callers as WebSocketClosedException, the
	/// same as sending while disconnected.
	/// </summary>
	public async Task<CommandResponse> SendCommandAsync(BaseClientCommand command)
	{
		if (!IsConnected)
		{
			throw new WebSocketClosedException();
		}
		try
		{
			return await SendCommandInternalAsync(command);
		}
		catch (InvalidOperationException)
		{
			throw new WebSocketClosedException();
		}
	}

	/// <summary>
	/// The WebSocket URL is chosen from the monitor's view of the local HTTP URL. A
	/// WebSocketException falls back to the external URL, or is rethrown when no external URL is
	/// configured.
	/// </summary>
	private async Task ConnectWithFallbackAsync()
	{
		string localHttpUrl = _settings.HttpServerUrls.LocalUrl;
		string localSocketUrl = _settings.WebSocketUrls.LocalUrl;
		try
		{
			bool useExternal = _urlMonitor.IsUrlUnavailable(localHttpUrl);
			if (useExternal)
			{
				await ConnectExternalAsync();
			}
			else
			{
				await ConnectSocketAsync(localSocketUrl);
			}
		}
		catch (System.Net.WebSockets.WebSocketException exception)
		{
			if (string.IsNullOrEmpty(_settings.WebSocketUrls.ExternalUrl))
			{
				throw;
			}
			_logger.LogException(exception, "Error trying to start a web socket connection via local apers. " + string.Format("We try on external.URLS =. {0}", _settings.WebSocketUrls));
			await ConnectExternalAsync();
		}
	}

	/// <summary>
	/// With no external URL this returns without connecting or throwing. After an external connect
	/// it watches the local HTTP URL, so OnLocalUrlAvailable can move the connection back to local.
	/// </summary>
	private async Task ConnectExternalAsync()
	{
		string externalUrl = _settings.WebSocketUrls.ExternalUrl;
		if (string.IsNullOrEmpty(externalUrl))
		{
			return;
		}
		await ConnectSocketAsync(externalUrl);
		_urlMonitor.AddUrlAvailableHandler(OnLocalUrlAvailable);
		_urlMonitor.WatchUrl(_settings.HttpServerUrls.LocalUrl);
	}

	/// <summary>
	/// Handlers are detached before disposing, so late messages or close events from the old client
	/// do not reach this instance.
	/// </summary>
	private void ReleaseSocket()
	{
		_socket.RemoveMessageHandler(OnSocketMessage);
		_socket.RemoveClosedHandler(OnSocketClosed);
		_socket.Dispose();
		_socket = null;
	}

	/// <summary>
	/// Removing the keep-alive handler balances the += in ConnectSocketAsync. Without it, the
	/// handler would gain one more subscription on every connect.
	/// </summary>
	private async Task CloseSocketAsync()
	{
		SetConnected(false);
		_keepAliveTimer.Elapsed -= OnKeepAliveTimerElapsed;
		_keepAliveTimer.Stop();
		if (_socket != null)
		{
			await _socket.CloseAsync();
			ReleaseSocket();
		}
	}

	private async Task<CommandResponse> SendCommandInternalAsync(BaseClientCommand command)
	{
		TaskCompletionSource<CommandResponse> tcs = RegisterPendingRequest(command.RequestId);
		try
		{
			string json = JsonConvert.SerializeObject(command);
			await SendTextAsync(json);
			// The catch below handles a TaskCanceledException from this bounded wait as a timeout.
			return await tcs.WaitAsync(RequestTimeoutMs);
		}
		catch (TaskCanceledException)
		{
			// On success OnSocketMessage has already removed the entry, so only the timeout path
			// removes it here.
			RemovePendingRequest(command.RequestId);
			throw new WebSocketRequestTimedOutException(command.RequestId, command.CommandType);
		}
		catch (Exception)
		{
			_logger.LogError($"WebSocketConnection: Exception while sending command {command.GetType()}");
			throw;
		}
	}

	private TaskCompletionSource<CommandResponse> RegisterPendingRequest(Guid requestId)
	{
		TaskCompletionSource<CommandResponse> tcs = new TaskCompletionSource<CommandResponse>();
		// A reused request id overwrites the earlier waiter.
		_pendingRequests[requestId] = tcs;
		return tcs;
	}

	private void RemovePendingRequest(Guid requestId)
	{
		_pendingRequests.TryRemove(requestId, out var item);
	}

	private void OnSocketMessage(byte[] message)
	{
		try
		{
			// Marked messages carry a request id and a frame, and they skip _pendingRequests.
			// Other messages complete a matching pending request or are raised as MessageReceived.
			// Any exception ends handling of that one message.
			if (message.Take(FrameMessageCodec.Marker.Length).SequenceEqual(FrameMessageCodec.Marker))
			{
				Tuple<Guid, RawFrameWrapper> tuple = FrameMessageCodec.Deserialize(message);
				Guid requestId = tuple.Item1;
				RawFrameWrapper frame = tuple.Item2;
				this.FrameReceived?.Invoke(requestId, frame);
				return;
			}
			CommandResponse result = ResponseCodec.Deserialize(message);
			if (_pendingRequests.TryRemove(result.GetRequestId(), out var value))
			{
				value.TrySetResult(result);
			}
			else
			{
				this.MessageReceived?.Invoke(result);
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Runs on a timer thread. Send failures and timeouts are ignored here, because reconnecting is
	/// driven only by OnSocketClosed.
	/// </summary>
	private async void OnKeepAliveTimerElapsed(object sender, ElapsedEventArgs e)
	{
		if (!IsConnected)
		{
			return;
		}
		try
		{
			KeepAliveCommand command = new KeepAliveCommand
			{
				CommandType = CommandType.KeepAlive,
				RequestId = Guid.NewGuid()
			};
			await SendCommandAsync(command);
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Events fire only when the state changes. The repeated SetConnected(false) calls from
	/// CloseSocketAsync and OnSocketClosed therefore raise Disconnected once.
	/// </summary>
	private void SetConnected(bool connected)
	{
		bool wasConnected = IsConnected;
		IsConnected = connected;
		if (wasConnected != connected)
		{
			if (connected)
			{
				this.Connected?.Invoke();
				return;
			}
			this.Disconnected?.Invoke();
		}
	}

	/// <summary>
	/// Only the local HTTP URL triggers a stop and restart, which runs the local-first selection
	/// again.
	/// </summary>
	private async void OnLocalUrlAvailable(string url)
	{
		string localUrl = _settings.HttpServerUrls.LocalUrl;
		if (!(localUrl != url))
		{
			await StopAsync();
			await StartAsync();
		}
	}

	/// <summary>
	/// The reconnect delay resets to 5000 only after ConnectAsync succeeds, so failed attempts keep
	/// the backoff growing.
	/// </summary>
	private async Task ConnectSocketAsync(string url)
	{
		if (IsConnected)
		{
			await CloseSocketAsync();
		}
		if (_socket != null)
		{
			ReleaseSocket();
		}
		_socket = new SocketClient(url, _settings.Login, _settings.Password, _settings.ExtraParameters, 0u);
		_socket.AddMessageHandler(OnSocketMessage);
		_socket.AddClosedHandler(OnSocketClosed);
		await _socket.ConnectAsync();
		SetConnected(true);
		_reconnectDelay = 5000;
		_keepAliveTimer.Elapsed += OnKeepAliveTimerElapsed;
		_keepAliveTimer.Start();
		_logger.LogInfo("Successfully connected on a web socket to " + url);
	}

	/// <summary>
	/// Called both by the socket's closed event and by a failed StartAsync. _shouldBeConnected is
	/// checked after the delay and again under the lock, so a stop during either wait ends the
	/// loop. A failed attempt is logged and the loop repeats with a longer delay.
	/// </summary>
	private async void OnSocketClosed(WebSocketCloseStatusExtension closeStatus)
	{
		SetConnected(false);
		while (true)
		{
			try
			{
				// The delay doubles before each wait, so with the initial 5000 the first retry
				// waits 10000, then 20000, 40000, 80000, and from then on it stays at 120000. The
				// delay is reset after a successful connect, so a later disconnect starts again.
				_reconnectDelay = Math.Min(_reconnectDelay * 2, MaxReconnectDelayMs);
				if (_reconnectDelay >= MaxReconnectDelayMs)
				{
					// Raised on every attempt once the cap is reached.
					this.ReconnectDelayMaxed?.Invoke();
				}
				await Task.Delay(_reconnectDelay);
				if (!_shouldBeConnected)
				{
					return;
				}
				await _connectionLock.WaitAsync();
				try
				{
					if (!_shouldBeConnected)
					{
						return;
					}
					await CloseSocketAsync();
					await ConnectWithFallbackAsync();
				}
				finally
				{
					_connectionLock.Release();
				}
				return;
			}
			catch (Exception exception)
			{
				_logger.LogException(exception, "Error when trying to reconnect on a web socket " + string.Format("(Urls={0}.(036989C8-3FB3-48C5-BC2E-BB07EA57DCD4) We try again", ServerAddresses));
			}
		}
	}

	private async Task SendTextAsync(string json)
	{
		await _sendLock.WaitAsync();
		try
		{
			await _socket.SendTextAsync(json);
		}
		finally
		{
			_sendLock.Release();
		}
	}

	private const int RequestTimeoutMs = 30000;

	private const int ShortTimeoutMs = 10000;

	private const int MaxReconnectDelayMs = 120000;

	private const int KeepAliveIntervalMs = 30000;

	private readonly WebSocketClientParams _settings;

	private readonly ServersUrlAvailabilityMonitor _urlMonitor;

	/// <summary>
	/// Filled by RegisterPendingRequest and emptied by OnSocketMessage or on timeout.
	/// </summary>
	private readonly ConcurrentDictionary<Guid, TaskCompletionSource<CommandResponse>> _pendingRequests = new ConcurrentDictionary<Guid, TaskCompletionSource<CommandResponse>>();

	private readonly IMcLogger _logger = LoggerFactory.CreateLogger("WebSocketConnection");

	private readonly SemaphoreSlim _connectionLock = new SemaphoreSlim(1, 1);

	private readonly SemaphoreSlim _sendLock = new SemaphoreSlim(1, 1);

	/// <summary>
	/// Started on each connect and stopped in CloseSocketAsync.
	/// </summary>
	private readonly System.Timers.Timer _keepAliveTimer = new System.Timers.Timer(KeepAliveIntervalMs);

	/// <summary>
	/// Cleared by StopAsync and Dispose to end reconnect attempts.
	/// </summary>
	private bool _shouldBeConnected = true;

	private SocketClient _socket;

	private bool _disposed;

	private bool _isConnected;

	private int _reconnectDelay = 5000;

	public event Action Connected;

	public event Action Disconnected;

	public event Action ShutdownCompleted;

	public event Action<CommandResponse> MessageReceived;

	public event Action<Guid, RawFrameWrapper> FrameReceived;

	public event Action ReconnectDelayMaxed;
}
