// Stands in for the decoding server, a program that decodes the cameras' streams for the clients on its
// machine and is not in the parts. Like it, the stand-in makes the shared memories of its id for the
// commands and their results, answers the clients' commands (insert: a shared memory of decoded frames
// for the client, of the size the client's conversion needs; remove: the client's memory is told it is
// blocked; keep-alive) and writes each decoded frame it is handed, converted for each client, into that
// client's memory. It decodes nothing itself: the frames come decoded. Commands, results and frames go
// through 004's own serializers and shared memory.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using Gardalor;
using Gardalor.Decoders.DecodingServer.Common.Serializing;
using Gardalor.Decoders.DecodingServer.Common.SharedMemory;
using Gardalor.DecodingProviding;
using Gardalor.DecodingSystem;

namespace DecodingServerStandIn
{
    public class DecodingServer : IDisposable
    {
        private readonly SharedMemoryReader _commands;
        private readonly SharedMemoryWriter _results;
        private readonly CommandSerializer _commandSerializer = new CommandSerializer();
        private readonly DecodedFrameSerializer _frameSerializer = new DecodedFrameSerializer();
        private readonly Dictionary<Guid, Client> _clients = new Dictionary<Guid, Client>();
        private readonly CancellationTokenSource _stop = new CancellationTokenSource();
        private readonly Thread _thread;

        private class Client
        {
            public SharedMemoryWriter Frames;
            public DecodedVideoFramesConvertor Convertor;
        }

        public DecodingServer(Guid serverId)
        {
            var factory = new SharedMemoryFactory();
            _commands = factory.CreateReader(string.Format("{0}{1:N}", "Commands_", serverId), SharedMemoryFileMode.Create, 8192, 1);
            _results = factory.CreateWriter(string.Format("{0}{1:N}", "CommandsResults_", serverId), SharedMemoryFileMode.Create, 8192, 1);
            _thread = new Thread(Serve) { IsBackground = true, Name = "Decoding server stand-in" };
            _thread.Start();
        }

        /// <summary>The channels inserted, by client, with what they asked for.</summary>
        public Dictionary<Guid, DecodingChannelParameters> Channels { get; } = new Dictionary<Guid, DecodingChannelParameters>();

        /// <summary>Writes the frame, converted for each client, into the clients' memories.</summary>
        public void Publish(DecodedVideoFrame frame)
        {
            lock (_clients)
            {
                foreach (Client client in _clients.Values)
                {
                    var bytes = new byte[4 + _frameSerializer.GetBufferSize(frame, client.Convertor)];
                    BitConverter.GetBytes((int)DecodedFrameStatus.Frame).CopyTo(bytes, 0);
                    using (var pinned = new PinnedBytes(bytes, bytes.Length))
                    using (IUnsafeBytes frameBytes = pinned.CreateSubBytes(4))
                    {
                        _frameSerializer.WriteFrame(frame, frameBytes, client.Convertor);
                    }
                    client.Frames.Write(bytes, 0, bytes.Length, 5000, CancellationToken.None);
                }
            }
        }

        private void Serve()
        {
            while (!_stop.IsCancellationRequested)
            {
                byte[] data;
                try
                {
                    using (SharedMemoryBlock block = _commands.Read(int.MaxValue, _stop.Token))
                    using (SharedMemoryStream stream = block.OpenStream())
                    {
                        data = new byte[stream.Length];
                        Marshal.Copy(stream.Ptr, data, 0, data.Length);
                    }
                }
                catch (OperationCanceledException)
                {
                    return;
                }
                byte[] result = _commandSerializer.SerializeCommandResult(Execute(_commandSerializer.DeserializeCommand(data)));
                _results.Write(result, 0, result.Length, 5000, _stop.Token);
            }
        }

        private CommandResult Execute(Command command)
        {
            lock (_clients)
            {
                if (command is InsertCommand insert)
                {
                    Channels[command.ClientId] = insert.Parameters;
                    VideoConvertorParameters conversion = insert.Parameters.DecoderSettings.DecodingParameters.PostDecodingParameters;
                    // The largest frame: the header and rows of four bytes a pixel.
                    int bufferSize = 4 + _frameSerializer.HeaderSize + conversion.ScaledHeight * IntegerMath.GetStride(conversion.ScaledWidth, 32);
                    var client = new Client
                    {
                        Convertor = new DecodedVideoFramesConvertor(conversion),
                        Frames = new SharedMemoryFactory().CreateWriter(string.Format("{0}{1:N}", "DecodedFrames_", command.ClientId), SharedMemoryFileMode.Create, bufferSize, 10),
                    };
                    _clients[command.ClientId] = client;
                    return new InsertCommandResult(command.Id, 0, _clients.Count, bufferSize);
                }
                if (command is RemoveCommand)
                {
                    Client client;
                    if (_clients.TryGetValue(command.ClientId, out client))
                    {
                        _clients.Remove(command.ClientId);
                        byte[] blocked = BitConverter.GetBytes((int)DecodedFrameStatus.Blocked);
                        client.Frames.Write(blocked, 0, blocked.Length, 5000, CancellationToken.None);
                    }
                    return new RemoveCommandResult(command.Id, ((RemoveCommand)command).StreamId);
                }
                return new KeepAliveCommandResult(command.Id);
            }
        }

        public void Dispose()
        {
            _stop.Cancel();
            _thread.Join();
            lock (_clients)
            {
                foreach (Client client in _clients.Values)
                {
                    client.Frames.Dispose();
                }
                _clients.Clear();
            }
            _commands.Dispose();
            _results.Dispose();
        }
    }
}
