/*
 * Authorizes RTSP connections and relays requests for channels that belong to another server.
 * RtspAuthorizer checks the request's credentials first, then retries with the auth info's user
 * name and the MD5 hash of its password, and rejects channels the user may not open.
 * RtspProxyRelay reads the channel id from the raw request text and decides whether the channel is
 * absent locally but bound to another server in the multi-server config. If so, it connects to
 * that server and pumps bytes both ways until it is disposed or both sides stay idle.
 * ArchiveFragmentProvider passes archive lookups straight to ArchiveService.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Text;
using System.Threading;
using Gardalor;
using Gardalor.ClientServer.Rtsp.Exceptions;
using Gardalor.ClientServer.Rtsp.Requests;
using Gardalor.Config;
using Gardalor.Archiving;

internal sealed class
    RtspAuthorizer
{
    private readonly
        IChannelAccessService
        _channelAccessService;

    public
        RtspAuthorizer(IChannelAccessService
            channelAccessService)
    {
        _channelAccessService = channelAccessService;
    }

    /// <summary>
    /// Returns normally on success and signals every failure by throwing, so callers must treat any
    /// exception as a refusal.
    /// </summary>
    public
        void
        Authorize(RtspConnectionParameters request, AuthInfo authInfo)
    {
        var user = _channelAccessService.
            TryGetAuthorizedUser(
            request.Login,
            request.Password);

        if (user == null && authInfo != null)
        {
            var userName = authInfo.UserName;
            // The retry looks the user up with the MD5 hash of the password, not the plain text.
            var passwordHash = MD5Helper.MD5Hash(authInfo.Password);
            user =
                _channelAccessService.
                TryGetAuthorizedUser(
                    userName,
                    passwordHash);

            // These values overwrite the request's credentials even when the second lookup also
            // fails.
            request.Login = userName;
            request.Password = passwordHash;
        }

        if (user == null)
            throw new RtspAuthorizationException(string.Empty);

        // A channel number takes precedence over ChannelId; an unknown number resolves to
        // Guid.Empty.
        var channelId = request.ChannelNum.HasValue ?
            GetChannelIdByNum(request.ChannelNum.Value) : request.ChannelId;

        if (_channelAccessService.IsChannelForbidden(
            user,
            channelId,
            request.IsArchiveMode))
            throw new RtspException();
    }

    private Guid GetChannelIdByNum(int channelNum)
    {
        return
            _channelAccessService.
                GetChannelDescription(channelNum)?.Id ?? Guid.Empty;
    }
}

internal class RtspProxyRelay : IDisposable
{
    /// <summary>
    /// Header name inserted into forwarded requests, so a receiving server's ShouldProxy returns
    /// false and does not forward them again.
    /// </summary>
    private const string RequestMarkupBeforeSend = "IsDortevikProxyRequest";

    /// <summary>
    /// Lazily captures the text after a lowercase "channelid=" up to the first whitespace or
    /// ampersand. For example, "?channelid=abc&amp;x" yields "abc", while an id at the very end of
    /// the text with nothing after it does not match.
    /// </summary>
    private static readonly Regex _channelIdRegex =
        new Regex("(?<=channelid=)(?<channelId>.*?)[\\s\\&]");

    private readonly IReferencedBytesAllocator _device;
    private readonly IBytesMemoryManager _memoryManager;
    private readonly int _maxWaitAnswerTimeout;
    private readonly IChannelAccessService _channelAccessService;

    /// <summary>
    /// Volatile so the poll loop sees a Dispose call made on another thread.
    /// </summary>
    private volatile bool _disposed;

    public RtspProxyRelay(IReferencedBytesAllocator device, IBytesMemoryManager memoryManager, int maxWaitAnswerTimeout, IChannelAccessService channelAccessService)
    {
        _device = device;
        _memoryManager = memoryManager;
        _maxWaitAnswerTimeout = maxWaitAnswerTimeout;
        _channelAccessService = channelAccessService;
    }

    public void Dispose()
    {
        _disposed = true;
    }

    /// <summary>
    /// Proxies only non-HTTP, unmarked requests whose channel id parses, is not empty, is unknown
    /// locally and appears in the channel bindings.
    /// </summary>
    public bool ShouldProxy(string request, CommandTypes commandType)
    {
        if (commandType == CommandTypes.HttpGet || commandType == CommandTypes.HttpPost)
            return false;


        if (request.Contains(RequestMarkupBeforeSend))
            return false;

        Guid channelId;
        if (!Guid.TryParse(_channelIdRegex.Match(request).Groups["channelId"].Value, out channelId))
            return false;

        if (channelId == Guid.Empty)
            return false;

        if (_channelAccessService.GetChannelDescription(channelId) != null)
            return false;

        return _channelAccessService.GetMultiServersConfig().ChannelBindings.ContainsKey(channelId);
    }

    /// <summary>
    /// Assumes ShouldProxy returned true; otherwise the parse, the dictionary lookup or First
    /// throws.
    /// </summary>
    public void ForwardToOwningServer(string request)
    {
        var serversConfig = _channelAccessService.GetMultiServersConfig();
        var channelId = Guid.Parse(_channelIdRegex.Match(request).Groups["channelId"].Value);
        var channelBindings = serversConfig.ChannelBindings[channelId];
        var server = serversConfig.Servers.First(x => x.Id == channelBindings.ServerId);
        var serverIp = server.ServerNetworkInfo.Ip;

        ProxyRequestViaThisClient(serverIp, request);
    }

    private void ProxyRequestViaThisClient(string serverIp, string request)
    {
        // With a 1000 ms timeout this gives 20, so the loop throws on the 21st consecutive idle
        // pass, after about 1000 ms of sleeping.
        var pollIterations = _maxWaitAnswerTimeout / 50;
        var currentIteration = 0;
        using (var serverClient = CreateDortevikServerClient(serverIp))
        {
            // Replace inserts the marker header before every "CSeq:" in the request.
            var requestWithMark = request.Replace("CSeq:", RequestMarkupBeforeSend + ": true\r\nCSeq:");
            var requestWithMarkBytes = Encoding.UTF8.GetBytes(requestWithMark);

            using (var referencedBytes = _memoryManager.CreateReferencedBytesFrom(requestWithMarkBytes))
                serverClient.Release(referencedBytes);

            // Each pass moves pending data from server to device, then from device to server; any
            // transfer resets the idle counter. The loop ends only on Dispose or on the timeout
            // exception.
            while (!_disposed)
            {
                var serverHasData = serverClient.GetReferenceCount() > 0;
                if (serverHasData)
                    using (var referencedBytes = serverClient.Allocate(_memoryManager))
                        _device.Release(referencedBytes);

                var deviceHasData = _device.GetReferenceCount() > 0;
                if (deviceHasData)
                    using (var referencedBytes = _device.Allocate(_memoryManager))
                        serverClient.Release(referencedBytes);

                if (serverHasData || deviceHasData)
                {
                    currentIteration = 0;
                    continue;
                }

                currentIteration++;
                if (currentIteration > pollIterations)
                    throw new RtspException("Proxy connection timeout. No data from both servers");

                Thread.Sleep(50);
            }
        }
    }

    /// <summary>
    /// Send and receive timeouts reuse the wait timeout, and the remote server is reached on this
    /// server's own RtspPort.
    /// </summary>
    private SocketStream CreateDortevikServerClient(string serverIp)
    {
        var tcpClient = new TcpClient()
        {
            ReceiveTimeout = this._maxWaitAnswerTimeout,
            SendTimeout = this._maxWaitAnswerTimeout
        };
        int port = _channelAccessService.RtspPort;
        Logger.Log(string.Format("Creating proxy to other server {0}:{1}", serverIp, port));
        tcpClient.Connect(serverIp, port);

        return new SocketStream(tcpClient);
    }
}

internal class ArchiveFragmentProvider : IVideoFragmentSource
{
    public System.Collections.Generic.IEnumerable<VideoFragment> GetVideoFragments(Guid channelId,
        DateTime from, DateTime to)
    {
        // Passes the arguments straight through, with no filtering or caching.
        return ArchiveService.GetArchiveRecordsDescriptions(channelId, from, to);
    }

}
