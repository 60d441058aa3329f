/*
 * Keeps a TCP session with the counting device on one long-running task. The task connects, queues
 * a password handshake, then reads text in a loop. It cuts the text into '!'-prefixed,
 * '#'-separated messages and raises one event for each recognized message type. Other threads add
 * commands to a concurrent queue, and the loop writes that queue once per read cycle, so callers
 * never touch the stream. Socket and I/O failures disconnect and wait before the next connect
 * attempt; other failures retry after a short pause. Dispose cancels the loop, which then
 * disconnects and raises ConnectionLost.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using PeopleCounting3D.Common;

namespace PeopleCounting3D.Server.Persee
{
    internal sealed class DeviceDataProcessor : IDisposable
    {
        /// <summary>
        /// Used twice: as the socket receive timeout and as the wait after a network failure, 18
        /// 000 ms in both cases.
        /// </summary>
        private const int ConnectionTimeoutMs = 18 * 1000;
        private const int SocketBufferSize = 64556;
        private const int ConnectionPort = 12345;

        private readonly ConcurrentQueue<string> _outgoingMessagesQueue;

        private readonly byte[] _readBuffer;
        private readonly byte[] _keepAliveBuffer;
        /// <summary>
        /// Sized with GetMaxCharCount, so decoding a completely full read buffer always fits in
        /// this array.
        /// </summary>
        private readonly char[] _readCharBuffer = new char[Encoding.UTF8.GetMaxCharCount(SocketBufferSize)];
        /// <summary>
        /// The decoder keeps state, holding the bytes of a UTF-8 character that is split across two
        /// reads. For that reason it is Reset on each new connection.
        /// </summary>
        private readonly Decoder _readDecoder = Encoding.UTF8.GetDecoder();
        /// <summary>
        /// Holds the text after the last complete message and carries it into the next read cycle.
        /// </summary>
        private readonly StringBuilder _pendingIncomingData = new StringBuilder();

        private readonly OutputDataConverter _outputDataConverter;
        private readonly InputDataParser _inputDataReader;

        private TcpClient _client;
        private NetworkStream _stream;

        private readonly string _deviceIp;
        private readonly ChannelSpecificSettings _settings;
        private volatile string _devicePassword;


        private readonly CancellationTokenSource _mainTaskCancellationTokenSource;

        /// <summary>
        /// Remembered so that ConnectToDevice can send the visuals command again after a reconnect.
        /// </summary>
        private bool _visualsEnabled;

        public event Action<CountingResult> CountersUpdated;
        public event Action<IReadOnlyList<Trajectory>, IReadOnlyList<Contour>> VisualsUpdated;
        public event Action<ChannelSpecificSettings> SettingsUpdated;
        public event Action ConnectionEstablished;
        public event Action ConnectionLost;
        public event Action PingDataReceived;
        public event Action<DepthMap> DepthMapReceived;
        public event Action<short> HeightRecieved;

        /// <summary>
        /// TcpClient.Connected reflects the last socket operation, so a peer that has dropped is
        /// detected only by CheckConnectionStatus or by a failing read.
        /// </summary>
        private bool ConnectionIsAlive => _client != null && _client.Connected;

        public DeviceDataProcessor(string channelIp, ChannelSpecificSettings settings, string devicePassword)
        {
            _outgoingMessagesQueue = new ConcurrentQueue<string>();

            _readBuffer = new byte[SocketBufferSize];
            _keepAliveBuffer = new byte[1];

            _outputDataConverter = new OutputDataConverter();
            _inputDataReader = new InputDataParser();

            _deviceIp = channelIp;
            _settings = settings;
            _devicePassword = devicePassword;

            _mainTaskCancellationTokenSource = new CancellationTokenSource();
        }

        public void Start()
        {
            // LongRunning gives the loop its own thread, because the loop blocks in synchronous
            // Read calls.
            Task.Factory.StartNew(() => ProcessDeviceConnection(_mainTaskCancellationTokenSource.Token), _mainTaskCancellationTokenSource.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
        }

        public void ToggleVisualsEnabled(bool enableVisuals)
        {
            // The flag is stored before the command is queued, so a later reconnect resends the
            // latest choice.
            _visualsEnabled = enableVisuals;
            EnqueueEnableVisualsCommand();
        }

        public void ToggleSendDepthMap(bool sendDepthMap)
        {
            // This choice is not stored, so ConnectToDevice does not resend it after a reconnect.
            EnqueueSendDepthMapMessage(sendDepthMap);
        }


        public void Dispose()
        {
            // Only requests cancellation. The loop sees it between cycles or during a delay; a
            // Read that is already blocked still waits for data or the receive timeout.
            _mainTaskCancellationTokenSource.Cancel();
        }

        /// <summary>
        /// Each cycle runs in this order: connect if needed, check for a closed peer, start writing
        /// queued commands, block in Read, decode, cut at the last message boundary, parse, then
        /// await the writes. Writes start before the read, so the handshake queued at connect goes
        /// out before the loop waits for the device's reply.
        /// </summary>
        private async Task ProcessDeviceConnection(CancellationToken cancellationToken)
        {
            while (!cancellationToken.IsCancellationRequested)
            {
                try
                {
                    if (!ConnectionIsAlive)
                    {
                        ConnectToDevice();
                        // After connecting, the loop goes back to re-check cancellation and the
                        // connection before its first read.
                        continue;
                    }

                    CheckConnectionStatus();

                    var outgoingMessagesTask = SendAllOutgoingMessages(cancellationToken);

                    // Blocks until data arrives or ReceiveTimeout expires. A timeout surfaces as
                    // an IOException, which takes the disconnect-and-wait path.
                    int readCount = _stream.Read(_readBuffer, 0, _readBuffer.Length);
                    int charCount = _readDecoder.GetChars(_readBuffer, 0, readCount, _readCharBuffer, 0);
                    _pendingIncomingData.Append(_readCharBuffer, 0, charCount);
                    string received = _pendingIncomingData.ToString();
                    // Messages start with '!': the last one is whole once the next begins, or when it ends
                    // in '#' and nothing more is waiting.
                    int lastDelimiterIndex = received.EndsWith("#") && !_stream.DataAvailable ? received.Length - 1 : received.LastIndexOf('!');
                    // Example: with pending text "!c#3#1#!v#2", LastIndexOf('!') is 7, so
                    // "!c#3#1#!" is parsed and "v#2" stays pending. The '!' at the cut goes with
                    // the parsed part, and the remainder is still split out on the next cycle. If
                    // there is no '!' and the text does not end in '#', the index is -1, nothing
                    // is parsed, and all the text is kept.
                    string completeMessages = received.Substring(0, lastDelimiterIndex + 1);
                    _pendingIncomingData.Remove(0, lastDelimiterIndex + 1);
                    ParseAllIncomingMessages(completeMessages);

                    // Awaited here so that one cycle's writes never overlap the next cycle's
                    // writes.
                    await outgoingMessagesTask;
                }
                catch (SocketException ex)
                {
                    // A network failure raises ConnectionLost, disposes the client, and waits the
                    // full timeout before the next connect attempt.
                    DisconnectFromDevice();
                    PeopleCounting3DCommon.Logger?.LogException(ex, $"PC3D: data connection failure");
                    await Task.Delay(ConnectionTimeoutMs, cancellationToken);
                }
                catch (System.IO.IOException ex)
                {
                    DisconnectFromDevice();
                    PeopleCounting3DCommon.Logger?.LogException(ex, $"PC3D: network read failure");
                    await Task.Delay(ConnectionTimeoutMs, cancellationToken);
                }
                catch (Exception ex)
                {
                    // Any other error keeps the connection and retries after 20 ms.
                    PeopleCounting3DCommon.Logger?.LogException(ex, "PC3D: Failed to complete a device data read cycle");
                    await Task.Delay(20, cancellationToken);
                }
            }

            // Reached when cancellation ends the loop normally; it raises ConnectionLost once
            // more.
            DisconnectFromDevice();
        }

        private async Task SendAllOutgoingMessages(CancellationToken cancellationToken)
        {
            // Drains the queue in FIFO order. Commands added while this runs are also sent by the
            // same call.
            while (_outgoingMessagesQueue.TryDequeue(out string message))
            {
                byte[] messageBytes = Encoding.UTF8.GetBytes(message);
                await _stream.WriteAsync(messageBytes, 0, messageBytes.Length, cancellationToken);
            }
        }

        private void ParseAllIncomingMessages(string messageString)
        {
            // Drops the empty pieces produced by a leading '!' or by adjacent '!'. For example,
            // "!p#!c#3#1#" yields "p#" and "c#3#1#".
            var individualMessages = messageString.Split('!')
                .Where(msg => msg.Length > 0);

            foreach (var msg in individualMessages)
            {
                ParseMessage(msg);
            }
        }

        private void ParseMessage(string message)
        {
            // The type is the text before the first '#', and the body is the rest split on '#'.
            // For example, "c#3#1#" gives type "c" and tokens ["3","1",""]. A message with no '#',
            // or one that starts with '#', is ignored.
            int firstDelimiterIndex = message.IndexOf('#');
            if (firstDelimiterIndex < 1 || message.Length <= firstDelimiterIndex)
            {
                return;
            }

            string messageType = message.Substring(0, firstDelimiterIndex);
            var messageBodyTokens = message.Substring(firstDelimiterIndex + 1).Split('#');

            try
            {
                // Unknown types are ignored. Exceptions from any parser, including the one thrown
                // on a rejected login, are logged in the catch below and never leave this method.
                switch (messageType)
                {
                    case "a":
                        ParseAuthentificationMessage(messageBodyTokens);
                        break;
                    case "c":
                        ParseCountersMessage(messageBodyTokens);
                        break;
                    case "v":
                        ParseVisualsMessage(messageBodyTokens);
                        break;
                    case "s":
                        ParseSettingsUpdatedMessage(messageBodyTokens);
                        break;
                    case "p":
                        RaisePingDataReceivedEvent();
                        break;
                    case "dm":
                        ParseDepthMapMessage(messageBodyTokens);
                        break;
                    case "h":
                        ParseHeightMessage(messageBodyTokens);
                        break;
                }
            }
            catch (Exception ex)
            {
                PeopleCounting3DCommon.Logger?.LogException(ex, "PC3D: Failed to parse a message");
            }
        }

        private void CheckConnectionStatus()
        {
            // A zero-timeout Poll reports readable both when data is waiting and when the peer has
            // closed. Peeking one byte tells the two apart: zero bytes means the peer closed, and
            // the throw below sends the loop down the socket-failure path.
            if (!_client.Client.Poll(0, SelectMode.SelectRead))
            {
                return;
            }
            if (_client.Client.Receive(_keepAliveBuffer, SocketFlags.Peek) != 0)
            {
                return;
            }

            PeopleCounting3DCommon.Logger?.LogInfo($"PC3D: connection to {_deviceIp} is down");
            throw new SocketException(10064);
        }

        private void ParseAuthentificationMessage(IReadOnlyList<string> tokens)
        {
            // After a successful login the current settings are queued. They are sent behind any
            // commands already waiting.
            if (_inputDataReader.ReadAuthentificationResult(tokens))
            {
                PeopleCounting3DCommon.Logger?.LogInfo($"PC3D: logged in with {_deviceIp}");
                var messageString = _outputDataConverter.GetSettingsMessageString(_settings);
                _outgoingMessagesQueue.Enqueue(messageString);
            }
            else
            {
                PeopleCounting3DCommon.Logger?.LogInfo($"PC3D: authorization with {_deviceIp} failed");
                throw new SocketException(10022);
            }
        }

        private void ParseCountersMessage(IReadOnlyList<string> tokens)
        {
            var counters = _inputDataReader.ReadCounterResult(tokens);
            RaiseCountersUpdatedEvent(counters);
        }

        private void ParseVisualsMessage(IReadOnlyList<string> tokens)
        {
            var visualsData = _inputDataReader.ReadVisualsData(tokens);
            RaiseVisualsUpdatedEvent(visualsData.Trajectories, visualsData.Contours);
        }

        private void ParseSettingsUpdatedMessage(IReadOnlyList<string> tokens)
        {
            var settings = _inputDataReader.ReadSettingsData(tokens);
            RaiseSettingsUpdatedEvent(settings);
        }

        private void ParseDepthMapMessage(IReadOnlyList<string> messageBodyTokens)
        {
            var map = _inputDataReader.ReadCompressedDepthMapData(messageBodyTokens);
            RaiseDepthMapReceivedEvent(map);
        }

        private void ParseHeightMessage(IReadOnlyList<string> messageBodyTokens)
        {
            var height = _inputDataReader.ReadHeightData(messageBodyTokens);
            RaiseHeightReceivedEvent(height);
        }

        private void ConnectToDevice()
        {
            try
            {
                // Every attempt uses a new client and clears leftover partial text and decoder
                // state. The handshake is queued first so it goes out before any visuals command.
                // ConnectionEstablished is raised once TCP connects, before the device answers the
                // login.
                _client = new TcpClient { ReceiveTimeout = ConnectionTimeoutMs };
                _client.Connect(_deviceIp, ConnectionPort);
                _stream = _client.GetStream();
                _pendingIncomingData.Clear();
                _readDecoder.Reset();

                EnqueueAuthorizationMessage();

                if (_visualsEnabled)
                {
                    EnqueueEnableVisualsCommand();
                }

                RaiseConnectionEstablishedEvent();
            }
            catch (Exception ex)
            {
                PeopleCounting3DCommon.Logger?.LogException(ex, $"PC3D: Failed to connect to {_deviceIp}");
                // Any connect failure is rethrown as a SocketException, so the loop takes the
                // disconnect-and-wait path.
                throw new SocketException(10051);
            }
        }

        private void DisconnectFromDevice()
        {
            try
            {
                // ConnectionLost is raised on every call, including after a failed connect when no
                // session existed. The client is disposed only while it still reports itself
                // connected.
                RaiseConnectionLostEvent();

                if (!ConnectionIsAlive)
                {
                    return;
                }

                _client.Dispose();
            }
            catch (Exception ex)
            {
                PeopleCounting3DCommon.Logger?.LogException(ex, $"PC3D: Error occured while attempting to disconnect from {_deviceIp}");
            }
        }

        private void EnqueueEnableVisualsCommand()
        {
            string message = _outputDataConverter.GetEnableVisualsMessageString(_visualsEnabled);
            _outgoingMessagesQueue.Enqueue(message);
        }

        private void EnqueueAuthorizationMessage()
        {
            string message = _outputDataConverter.GetHandshakeMessageString(_devicePassword);
            _outgoingMessagesQueue.Enqueue(message);
        }

        private void EnqueueSendDepthMapMessage(bool enable)
        {
            // Enabling queues a height request ahead of the depth-map command, so the device
            // reports its height. Disabling sends only the '-' command.
            if (enable)
            {
                string heightMessage = _outputDataConverter.GetRequestHeightString();
                _outgoingMessagesQueue.Enqueue(heightMessage);
            }
            string message = _outputDataConverter.GetSendDepthMapMessageString(enable);
            _outgoingMessagesQueue.Enqueue(message);
        }

        private void RaiseConnectionEstablishedEvent()
        {
            ConnectionEstablished?.Invoke();
        }

        private void RaiseConnectionLostEvent()
        {
            ConnectionLost?.Invoke();
        }

        private void RaiseSettingsUpdatedEvent(ChannelSpecificSettings settings)
        {
            SettingsUpdated?.Invoke(settings);
        }

        private void RaiseCountersUpdatedEvent(CountingResult result)
        {
            CountersUpdated?.Invoke(result);
        }

        private void RaiseVisualsUpdatedEvent(IReadOnlyList<Trajectory> trajectories,
            IReadOnlyList<Contour> contours)
        {
            VisualsUpdated?.Invoke(trajectories, contours);
        }
        private void RaiseDepthMapReceivedEvent(DepthMap depthMap)
        {
            DepthMapReceived?.Invoke(depthMap);
        }

        private void RaiseHeightReceivedEvent(short height)
        {
            HeightRecieved?.Invoke(height);
        }

        private void RaisePingDataReceivedEvent()
        {
            PingDataReceived?.Invoke();
        }
    }
}
