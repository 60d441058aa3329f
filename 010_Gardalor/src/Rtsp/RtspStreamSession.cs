using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Gardalor;
using Gardalor.ClientServer.Rtsp.Exceptions;
using Gardalor.ClientServer.Rtsp.Requests;

/// <summary>
/// The RTSP server: it listens on its TCP port and serves each connection on its own thread with an
/// RtspSession. A request for a channel of another server is relayed there (RtspProxyRelay). Failed
/// requests are answered with their RTSP status (401 asks for Basic credentials); SETUP asking for
/// another transport than RTP over the connection gets 461. The connection ends when the client
/// closes it, after TEARDOWN, or when the stream it plays ends.
/// </summary>
internal class RtspStreamSession : IDisposable
{
    private const int BlockSize = 2048;
    private readonly IMcLogger _logger = LoggerFactory.GetLogger("RtspServer");
    private readonly IArchiveRecordStore _store;
    private readonly IVideoFragmentSource _fragmentSource;
    private readonly RtspAuthorizer _authorizer;
    private readonly IChannelAccessService _channelAccessService;
    private readonly int _tcpPort;
    private readonly int _timeoutMs;
    private readonly List<Connection> _connections = new List<Connection>();
    private TcpListener _listener;
    private volatile bool _disposed;

    public RtspStreamSession(IArchiveRecordStore store, IVideoFragmentSource fragmentSource, RtspAuthorizer authorizer,
        IChannelAccessService channelAccessService, int tcpPort, int timeoutMs)
    {
        _store = store;
        _fragmentSource = fragmentSource;
        _authorizer = authorizer;
        _channelAccessService = channelAccessService;
        _tcpPort = tcpPort;
        _timeoutMs = timeoutMs;
    }

    public void Start()
    {
        _listener = new TcpListener(IPAddress.Any, _tcpPort);
        _listener.Start();
        _logger.LogInfo("The RTSP server listens on port " + _tcpPort);
        new Thread(AcceptConnections) { IsBackground = true, Name = "RTSP server " + _tcpPort }.Start();
    }

    public void Dispose()
    {
        _disposed = true;
        _listener?.Stop();
        lock (_connections)
        {
            foreach (Connection connection in _connections)
            {
                connection.Dispose();
            }
            _connections.Clear();
        }
    }

    private void AcceptConnections()
    {
        while (!_disposed)
        {
            TcpClient client;
            try
            {
                client = _listener.AcceptTcpClient();
            }
            catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException || ex is InvalidOperationException)
            {
                if (!_disposed)
                {
                    _logger.LogException(ex, "The RTSP server stopped accepting connections");
                }
                return;
            }
            client.ReceiveTimeout = _timeoutMs;
            client.SendTimeout = _timeoutMs;
            var connection = new Connection(this, client);
            lock (_connections)
            {
                _connections.Add(connection);
            }
            new Thread(connection.Run) { IsBackground = true, Name = "RTSP connection" }.Start();
        }
    }

    private void Remove(Connection connection)
    {
        lock (_connections)
        {
            _connections.Remove(connection);
        }
    }

    /// <summary>One client's connection: its socket, its session and the sources it plays.</summary>
    private sealed class Connection : IDisposable
    {
        private readonly RtspStreamSession _server;
        private readonly SocketStream _socket;
        private readonly IBytesMemoryManager _memoryManager = new BytesMemoryManager(BlockSize * 512, BlockSize);
        private readonly RtspMessageChannel _channel;
        private readonly RtspPacketBuilder _packetBuilder;
        private RtspSession _session;
        private readonly RtspProxyRelay _proxy;

        public Connection(RtspStreamSession server, TcpClient client)
        {
            _server = server;
            _socket = new SocketStream(client);
            _channel = new RtspMessageChannel(_socket, _memoryManager);
            _packetBuilder = new RtspPacketBuilder(server._store, server._fragmentSource, server._channelAccessService, server._authorizer);
            _session = new RtspSession(_memoryManager, _packetBuilder, _channel, server._timeoutMs, _socket);
            _proxy = new RtspProxyRelay(_socket, _memoryManager, server._timeoutMs, server._channelAccessService);
        }

        public void Run()
        {
            try
            {
                string message;
                while ((message = _channel.ReceiveMessage()) != null)
                {
                    CommandTypes commandType = RtspRequest.GetCommandType(message);
                    if (_proxy.ShouldProxy(message, commandType))
                    {
                        _proxy.ForwardToOwningServer(message);
                        return;
                    }
                    if (!Handle(message, commandType))
                    {
                        return;
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is RtspDisposedException)
            {
                _server._logger.LogInfo("RTSP connection closed: " + ex.Message);
            }
            catch (Exception ex)
            {
                _server._logger.LogException(ex, "RTSP connection failed");
            }
            finally
            {
                _server.Remove(this);
                Dispose();
            }
        }

        /// <summary>Handles one request; false when the connection is to end.</summary>
        private bool Handle(string message, CommandTypes commandType)
        {
            int cseq = RtspRequest.TryGetCSeq(message) ?? 0;
            try
            {
                switch (commandType)
                {
                    case CommandTypes.Options:
                        _session.HandleOptions(message);
                        return true;
                    case CommandTypes.Describe:
                        _packetBuilder.AuthInfo = DescribeRequest.Parse(message)?.GetAuthInfo();
                        _session.HandleDescribe(message);
                        return true;
                    case CommandTypes.Setup:
                        SetupRequest setup = SetupRequest.Parse(message);
                        if (setup != null && !setup.IsInterleaved)
                        {
                            // The client asks again with RTP over TCP on this connection, one CSeq on:
                            // a new session takes that as the start of its sequence.
                            _channel.SendMessage(new RtspErrorResponse(cseq, 461, "Unsupported Transport").Serialize());
                            _session.Dispose();
                            _session = new RtspSession(_memoryManager, _packetBuilder, _channel, _server._timeoutMs, _socket);
                            return true;
                        }
                        _packetBuilder.AuthInfo = setup?.GetAuthInfo();
                        _session.HandleSetup(message);
                        return true;
                    case CommandTypes.Play:
                        _packetBuilder.AuthInfo = PlayRequest.Parse(message)?.GetAuthInfo();
                        _session.HandlePlay(message);
                        return false;
                    case CommandTypes.Teardown:
                        _session.HandleTeardown(message);
                        return false;
                    case CommandTypes.GetParameter:
                    case CommandTypes.SetParameter:
                        _channel.SendMessage(new OkResponse(cseq).Serialize());
                        return true;
                    default:
                        _channel.SendMessage(new RtspErrorResponse(cseq, 501, "Not Implemented").Serialize());
                        return true;
                }
            }
            catch (RtspTeardownException)
            {
                return false;
            }
            catch (RtspAuthorizationException)
            {
                _channel.SendMessage(new RtspErrorResponse(cseq, 401, "Unauthorized", "WWW-Authenticate: Basic realm=\"RTSP\"").Serialize());
                return true;
            }
            catch (RtspConnectionParameters.RtspParsingParamsException ex)
            {
                _channel.SendMessage(new RtspErrorResponse(cseq, 400, "Bad Request").Serialize());
                _server._logger.LogInfo("RTSP request refused: " + ex.Message);
                return true;
            }
            catch (RtspDisposedException)
            {
                throw;
            }
            catch (RtspException ex)
            {
                // The authorizer refuses a channel the user may not see with a bare RtspException.
                bool forbidden = ex.Message == new RtspException().Message;
                bool notFound = ex.Message.Contains("not found");
                _channel.SendMessage(new RtspErrorResponse(cseq, forbidden ? 403 : notFound ? 404 : 400,
                    forbidden ? "Forbidden" : notFound ? "Not Found" : "Bad Request").Serialize());
                _server._logger.LogInfo("RTSP request refused: " + ex.Message);
                return true;
            }
        }

        public void Dispose()
        {
            _session.Dispose();
            _proxy.Dispose();
            _packetBuilder.Dispose();
            _channel.Dispose();
            _socket.Dispose();
        }
    }
}
