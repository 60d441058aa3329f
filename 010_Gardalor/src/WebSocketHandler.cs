/*
 * Runs one WebSocket connection per instance. ProcessConnectionAsync stores the request context
 * and passes MessageLoopAsync to it, which takes the socket wrapper and calls OnOpenAsync. It then
 * reads whole messages into one reused buffer and hands each non-empty one to OnMessageAsync until
 * a close frame, cancellation or error ends the loop. Afterward the shared token is cancelled, the
 * socket is closed and OnCloseAsync runs. The send methods and CloseAsync use the wrapper stored
 * by the loop, so they need ExecuteAsync to have invoked it first.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Net.WebSockets;
using Gardalor;
using Gardalor.Network.WebSockets;

/// <summary>
/// The base class of the all processing by the server via websocket protocol.
/// </summary>
public abstract class WebSocketHandler : WebSocketController
{
    #region Private readonly fields

    /// <summary>
    /// Passed to every receive and send, so cancelling it, from CloseAsync or when the loop exits,
    /// signals all of them to stop.
    /// </summary>
    private readonly CancellationTokenSource _tokenSource;

    #endregion

    #region Private fields

    private IWebSocketWrapper _worker;
    private IRequestContext _procedure;

    private readonly int _maxBodyLengthBytes;
    private readonly IMcLogger _logger = LoggerFactory.CreateLogger("WebSocketController");

    #endregion

    #region Constructor

    protected WebSocketHandler()
    {
        _tokenSource = new CancellationTokenSource();
        // Megabytes converted to bytes, e.g. 4 gives 4 * 1024 * 1024 = 4194304; this sizes the
        // single receive buffer and so caps one message's length.
        _maxBodyLengthBytes = DebugParams.Instance.DebugServerParams.MaxWebSocketMessageSizeMb * 1024 * 1024;
    }

    #endregion

    #region Protected (modifyed) properties

    protected IRequestContext Context
    {
        get { return _procedure; }
        set { _procedure = value; }
    }

    #endregion

    #region Public properties

    public int MaxBodyLengthBytes
    {
        get { return _maxBodyLengthBytes; }
    }

    #endregion

    #region Protected properties

    protected IMcLogger Logger
    {
        get { return _logger; }
    }

    #endregion

    #region Public methods

    public Task CloseAsync(WebSocketCloseStatus closeNormalClosure, string v)
    {
        // Cancelling first lets the loop treat the resulting cancellation as a requested shutdown,
        // not an error; the close uses CancellationToken.None so that cancellation cannot cut it
        // short.
        _tokenSource.Cancel();
        return _worker.CloseAsync(closeNormalClosure, v, CancellationToken.None);
    }

    public Task SendAsync(byte[] data, bool endOfMessage)
    {
        return SendAsync(new ArraySegment<byte>(data), endOfMessage);
    }

    public async Task SendAsync(ArraySegment<byte> data, bool endOfMessage)
    {
        try
        {
            // A TaskCanceledException, e.g. after CloseAsync, is swallowed so the send just
            // completes; other exceptions reach the caller.
            await _worker.SendFrameAsync(data, endOfMessage, _tokenSource.Token);
        }
        catch (TaskCanceledException)
        {
        }
    }

    public Task SendMessageAsync(byte[] data, bool endOfMessage)
    {
        return SendMessageAsync(new ArraySegment<byte>(data), endOfMessage);
    }

    public Task SendMessageAsync(ArraySegment<byte> data, bool endOfMessage)
    {
        return _worker.SendChunkAsync(data, endOfMessage, _tokenSource.Token);
    }

    public Task SendTypedMessageAsync(ArraySegment<byte> data, bool endOfMessage, WebSocketMessageType type)
    {
        return _worker.SendTypedFrameAsync(data, type, endOfMessage, _tokenSource.Token);
    }

    public async Task ProcessConnectionAsync(IRequestContext context)
    {
        // Set before ExecuteAsync so the hooks can read Context from the start.
        Context = context;
        await context.ExecuteAsync(MessageLoopAsync);
    }

    #endregion

    #region Private methods

    private async Task MessageLoopAsync(IWebSocketWrapper socketAdapter)
    {
        _worker = socketAdapter;

        try
        {
            // Failures here are only logged; the loop still runs.
            await OnOpenAsync();
        }
        catch (Exception ex)
        {
            _logger.LogException(ex, "Error in ONOPENEDASYNC handler.");
        }

        // Reused for every message, so each payload is copied out with ToArray before
        // OnMessageAsync and the next receive can overwrite it.
        var buffer = new byte[MaxBodyLengthBytes];

        while (true)
        {
            ReceivedMessage message;
            try
            {
                message = await WaitForReceiveMessageAsync(_worker, buffer, _tokenSource.Token);
                if (message.Data.Count > 0)
                {
                    byte[] d = message.Data.ToArray();
                    await OnMessageAsync(d, message.Type);
                }

                if (message.Type == WebSocketMessageType.Close)
                    break;
            }
            catch (TaskCanceledException)
            {
                break;
            }
            catch (OperationCanceledException oc)
            {
                // Cancellation this handler requested is a normal shutdown; any other is reported
                // through OnErrorAsync.
                if (_tokenSource.IsCancellationRequested)
                {
                    break;
                }

                await OnErrorAsync(oc);
                break;
            }
            catch (ObjectDisposedException)
            {
                break;
            }
            catch (WebSocketClosedException)
            {
                break;
            }
            catch (Exception ex)
            {
                // Also catches the InternalBufferOverflowException for oversized messages;
                // exceptions IsRealErorr rejects skip OnErrorAsync but are still logged.
                if (IsRealErorr(ex))
                {
                    await OnErrorAsync(ex);
                }

                _logger.LogException(ex, "Error in a web socket processing cycle.");
                break;
            }
        }

        if (!_tokenSource.IsCancellationRequested)
            _tokenSource.Cancel();

        // Close the WebSocket
        try
        {
            await _worker.CloseAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None);
        }
        catch
        {
            // ignored
        }

        try
        {
            await OnCloseAsync(_worker.CloseStatus, _worker.CloseStatusDescription);
        }
        catch (Exception ex)
        {
            _logger.LogException(ex, "Error in ONOPENEDASYNC handler.");
        }
    }

    private async Task<ReceivedMessage> WaitForReceiveMessageAsync(IWebSocketWrapper socket, byte[] buffer,
        CancellationToken cancelToken)
    {
        int offset = 0;

        WebSocketReceiveResult result;
        do
        {
            // Each read fills the buffer's remaining tail, so fragments of one message land
            // contiguously.
            var arraySegment = new ArraySegment<byte>(buffer, offset, buffer.Length - offset);
            result = await socket.ReceiveAsync(arraySegment, cancelToken);

            offset += result.Count;
            // With a 1048576-byte buffer, reads totalling 1048576 bytes without EndOfMessage leave
            // no room and the message is rejected; one that ends exactly there is accepted.
            if (offset == buffer.Length && !result.EndOfMessage)
            {
                throw new System.IO.InternalBufferOverflowException(String.Format(
                    "The Buffer is to small to get the Websocket Message: {0} bytes", MaxBodyLengthBytes));
            }
        } while (!result.EndOfMessage);

        // The segment views the shared buffer; the type comes from the last fragment read.
        return new ReceivedMessage(new ArraySegment<byte>(buffer, 0, offset), result.MessageType);
    }

    private static bool IsRealErorr(Exception ex)
    {
        var exCom = ex as COMException;
        if (exCom != null)
        {
            // ErrorCode is a signed int, so it is cast to uint to compare with the hex HRESULT
            // constants.
            var statusCode = (uint) exCom.ErrorCode;
            if (statusCode == 0x80070026 || //ERROR_HANDLE_EOF
                statusCode == 0x800703E3 || //ERROR_OPERATION_ABORTED
                statusCode == 0x800704CD)   //ERROR_CONNECTION_INVALID
            {
                return false;
            }
        }

        return true;
    }

    #endregion

    #region Virtual methods

    /// <summary>
    /// Hooks are no-ops by default; subclasses override only the events they need.
    /// </summary>
    protected virtual Task OnOpenAsync() { return Task.CompletedTask; }

    protected virtual Task OnMessageAsync(byte[] data, WebSocketMessageType type) { return Task.CompletedTask; }

    protected virtual Task OnCloseAsync(WebSocketCloseStatus? closeStatus, string closeStatusDescription) { return Task.CompletedTask; }

    protected virtual Task OnErrorAsync(Exception ex) { return Task.CompletedTask; }

    #endregion
}
