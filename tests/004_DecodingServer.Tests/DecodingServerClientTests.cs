using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using DecodingServerStandIn;
using Gardalor;
using Gardalor.Decoders.DecodingServer.ClientSide.DecodingClient.CommandExecuting;
using Gardalor.Decoders.DecodingServer.ClientSide.DecodingClient.DecodedFramesReading;
using Gardalor.Decoders.DecodingServer.Common.Serializing;
using Gardalor.Decoders.DecodingServer.Common.Serializing.Commands;
using Gardalor.Decoders.DecodingServer.Common.SharedMemory;
using Gardalor.DecodingProviding;
using Gardalor.DecodingSystem;
using Gardalor.RealTimeFrameProviding;
using Xunit;

/// <summary>
/// The decoding server's client side over shared memory, with the server's stand-in on another thread:
/// commands and their results (CommandClient, CommandSerializer), decoded frames (DecodedFrameSerializer,
/// DecodedFrameReader) and the memory's gate and leases.
/// </summary>
public class DecodingServerClientTests
{
    private static readonly SharedMemoryFactory Memories = new SharedMemoryFactory();

    private static InsertCommand Insert(Guid clientId, Guid channelId)
    {
        var settings = new DecoderSettings(3, VideoRequiredTypes.Performance, 80);
        settings.DecodingParameters.DecodingFps = 12.5;
        settings.DecodingParameters.AdditionalDecodingInfo = new AdditionalDecodingInfo(1, 2, 3);
        settings.DecodingParameters.PostDecodingParameters = new VideoConvertorParameters(32, 24, McPixelFormats.PF_BGR24, IppScaleQuality.IQ_BILINEAR, 90, 10);
        return new InsertCommand(Guid.NewGuid(), clientId, new DecodingChannelParameters(channelId, 1, 90, settings));
    }

    /// <summary>64 x 48 BGR: red on the left, blue on the right.</summary>
    private static DecodedVideoFrame RedBlueFrame(DateTime time)
    {
        int stride = IntegerMath.GetStride(64, 24);
        var pixels = new byte[stride * 48];
        for (int y = 0; y < 48; y++)
        {
            for (int x = 0; x < 64; x++)
            {
                pixels[y * stride + x * 3 + (x < 32 ? 2 : 0)] = 255;
            }
        }
        return new DecodedVideoFrame(pixels, time, 64, 48, McPixelFormats.PF_BGR24, stride);
    }

    [Fact]
    public void ClientHasAChannelDecodedAndReadsItsFramesUntilRemoved()
    {
        Guid serverId = Guid.NewGuid(), clientId = Guid.NewGuid(), channelId = Guid.NewGuid();
        using (var server = new DecodingServer(serverId))
        using (var client = new CommandClient(serverId, TimeSpan.FromSeconds(5), Memories))
        {
            var inserted = (InsertCommandResult)client.Execute(Insert(clientId, channelId));
            DecodingChannelParameters channel = server.Channels[clientId];
            Assert.Equal(channelId, channel.ChannelId);
            Assert.Equal(90, channel.RotationMode);
            Assert.Equal(12.5, channel.DecoderSettings.DecodingParameters.DecodingFps);
            Assert.Equal(3, channel.DecoderSettings.DecodingParameters.AdditionalDecodingInfo.Parameter3);
            Assert.Equal(32, channel.DecoderSettings.DecodingParameters.PostDecodingParameters.ScaledWidth);
            Assert.Equal(VideoRequiredTypes.Performance, channel.DecoderSettings.RequiredTypes);

            var reader = new DecodedFrameReader(clientId, inserted.BufferSize, 10, Memories);
            FrameReadResult read;
            Assert.False(reader.TryReadFrame(out read));
            Assert.Equal(DecodedFrameStatus.NoFrames, read.Status);

            var time = new DateTime(2024, 5, 6, 7, 8, 9);
            server.Publish(RedBlueFrame(time));
            Assert.True(reader.TryReadFrame(out read));
            Assert.Equal(DecodedFrameStatus.Frame, read.Status);
            var frame = (SharedMemoryVideoFrame)read.Frame;
            Assert.Equal(time, frame.Timestamp);
            Assert.Equal(32, frame.Width);
            Assert.Equal(new Int32Size(64, 48), frame.GetSourceSize());
            Assert.True(Media.IsRed(Media.Bgr(frame.Data, frame.Stride, 4, 12)));
            Assert.True(Media.IsBlue(Media.Bgr(frame.Data, frame.Stride, 28, 12)));

            Assert.IsType<KeepAliveCommandResult>(client.Execute(new KeepAliveCommand(Guid.NewGuid(), clientId)));
            var removed = client.Execute(new RemoveCommand(Guid.NewGuid(), clientId, channelId, 1, 0));
            Assert.IsType<RemoveCommandResult>(removed);
            Assert.True(reader.TryReadFrame(out read));
            Assert.Equal(DecodedFrameStatus.Blocked, read.Status);
            Assert.Null(read.Frame);
            reader.Close();
        }
    }

    [Fact]
    public void AClosedMemoryOfFramesIsReportedAsTheServerGone()
    {
        Guid serverId = Guid.NewGuid(), clientId = Guid.NewGuid();
        DecodedFrameReader reader;
        using (var server = new DecodingServer(serverId))
        using (var client = new CommandClient(serverId, TimeSpan.FromSeconds(5), Memories))
        {
            var inserted = (InsertCommandResult)client.Execute(Insert(clientId, Guid.NewGuid()));
            reader = new DecodedFrameReader(clientId, inserted.BufferSize, 10, Memories);
        }
        FrameReadResult read;
        Assert.Throws<DecodedFrameReaderException>(() => reader.TryReadFrame(out read));
        reader.Close();
        Assert.Throws<ArgumentException>(() => new DecodedFrameReader(Guid.Empty, 100, 1, Memories));
    }

    [Fact]
    public void CommandsFailWithoutAServerOrAnAnswerAndSkipOtherCommandsResults()
    {
        Guid serverId = Guid.NewGuid();
        var missing = Assert.Throws<CommandExecutorException>(() => new CommandClient(serverId, TimeSpan.FromSeconds(1), Memories));
        Assert.Equal("Decoding server not found", missing.Message);

        // A peer that answers a command late: first another command's result, then nothing.
        using (SharedMemoryReader commands = Memories.CreateReader("Commands_" + serverId.ToString("N"), SharedMemoryFileMode.Create, 8192, 1))
        using (SharedMemoryWriter results = Memories.CreateWriter("CommandsResults_" + serverId.ToString("N"), SharedMemoryFileMode.Create, 8192, 1))
        // A timeout well above the peer's 100 ms delay before its answer, which a loaded machine can stretch.
        using (var client = new CommandClient(serverId, TimeSpan.FromSeconds(2), Memories))
        {
            var serializer = new CommandSerializer();
            var command = new KeepAliveCommand(Guid.NewGuid(), Guid.NewGuid());
            var peer = new Thread(() =>
            {
                using (SharedMemoryBlock block = commands.Read(5000, CancellationToken.None))
                {
                }
                byte[] other = serializer.SerializeCommandResult(new KeepAliveCommandResult(Guid.NewGuid()));
                results.Write(other, 0, other.Length, 5000, CancellationToken.None);
                using (SharedMemoryBlock block = commands.Read(5000, CancellationToken.None))
                {
                }
                byte[] answer = serializer.SerializeCommandResult(new KeepAliveCommandResult(command.Id));
                Thread.Sleep(100);
                results.Write(answer, 0, answer.Length, 5000, CancellationToken.None);
            });
            peer.Start();
            var timeout = Assert.Throws<CommandExecutorException>(() => client.Execute(command));
            Assert.IsType<TimeoutException>(timeout.InnerException);
            Assert.Equal(command.Id, client.Execute(command).CommandId);
            peer.Join();
        }
    }

    [Fact]
    public void SerializerReadsBothSidesAndRefusesWhatItDoesNotKnow()
    {
        var serializer = new CommandSerializer();
        var command = new RemoveCommand(Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), 2, 7);
        var read = (RemoveCommand)serializer.DeserializeCommand(serializer.SerializeCommand(command));
        Assert.Equal(new object[] { command.Id, command.ClientId, command.ChannelId, 2, 7 }, new object[] { read.Id, read.ClientId, read.ChannelId, read.StreamId, read.Flags });
        var result = (InsertCommandResult)serializer.DeserializeCommandResult(serializer.SerializeCommandResult(new InsertCommandResult(command.Id, 5, 6, 7)));
        Assert.Equal(new[] { 5, 6, 7 }, new[] { result.ResultCode, result.ChannelHandle, result.BufferSize });

        byte[] bytes = serializer.SerializeCommand(command);
        var truncated = new byte[bytes.Length - 4];
        Array.Copy(bytes, truncated, truncated.Length);
        var damaged = Assert.Throws<CommandSerializerException>(() => serializer.DeserializeCommand(truncated));
        Assert.IsType<InvalidDataException>(damaged.InnerException);
        BitConverter.GetBytes(9).CopyTo(bytes, 4);
        Assert.Throws<CommandSerializerException>(() => serializer.DeserializeCommand(bytes));
        Assert.Throws<CommandSerializerException>(() => serializer.SerializeCommand(new UnknownCommand()));
    }

    [Fact]
    public void StructuresOfOlderAndNewerVersionsAreRead()
    {
        var deserializer = new BackwardCompatibilityStructureDeserializer<InsertCommandResultData>();
        // An older version: only the size and the result code, then the next structure's first bytes.
        byte[] older = { 8, 0, 0, 0, 5, 0, 0, 0, 0xAA };
        GCHandle pinned = GCHandle.Alloc(older, GCHandleType.Pinned);
        try
        {
            IntPtr pointer = pinned.AddrOfPinnedObject();
            int left = older.Length;
            InsertCommandResultData data = deserializer.Deserialize(ref pointer, ref left);
            Assert.Equal(5, data.ResultCode);
            Assert.Equal(0, data.BufferSize);
            Assert.Equal(1, left);
            Assert.Equal(Marshal.SizeOf<InsertCommandResultData>(), data.StructureSize);
        }
        finally
        {
            pinned.Free();
        }
        // A newer one with a field this version doesn't know: skipped past.
        byte[] newer = { 24, 0, 0, 0, 1, 0, 0, 0, 2, 0, 0, 0, 3, 0, 0, 0, 9, 9, 9, 9, 9, 9, 9, 9 };
        pinned = GCHandle.Alloc(newer, GCHandleType.Pinned);
        try
        {
            IntPtr pointer = pinned.AddrOfPinnedObject();
            int left = newer.Length;
            Assert.Equal(3, deserializer.Deserialize(ref pointer, ref left).BufferSize);
            Assert.Equal(0, left);
            left = 3;
            Assert.Throws<InvalidDataException>(() => deserializer.Deserialize(ref pointer, ref left));
        }
        finally
        {
            pinned.Free();
        }
    }

    [Fact]
    public void GateLetsOneInUntilTheLeaseIsGone()
    {
        string name = "Gate_" + Guid.NewGuid().ToString("N");
        using (var gate = new SharedMemoryGate(name, SharedMemoryFileMode.Create))
        using (var other = new SharedMemoryGate(name, SharedMemoryFileMode.OpenExisting))
        {
            SharedMemoryLease lease = gate.Acquire(100);
            Assert.Throws<TimeoutException>(() => other.Acquire(100));
            lease.AddReference();
            lease.AddReference();
            lease.ReleaseReference();
            Assert.Throws<TimeoutException>(() => other.Acquire(50));
            lease.ReleaseReference();
            other.Acquire(100).Dispose();
            Assert.Throws<ObjectDisposedException>(() => lease.Dispose());
        }
        Assert.Throws<WaitHandleCannotBeOpenedException>(() => new SharedMemoryGate(name, SharedMemoryFileMode.OpenExisting));
    }

    [Fact]
    public void GuardHoldsTheEmbeddedServersMutexOnceItExists()
    {
        bool created;
        using (var serversMutex = new Mutex(false, "Global\\DecodingServerEmbeddedMutex", out created))
        using (var guard = new DecodingServerGuard())
        {
            FieldInfo held = typeof(DecodingServerGuard).GetField("_mutex", BindingFlags.NonPublic | BindingFlags.Instance);
            // The guard opens the mutex on a Task.Run, which a loaded machine can start late.
            for (int i = 0; i < 500 && held.GetValue(guard) == null; i++)
            {
                Thread.Sleep(20);
            }
            Assert.NotNull(held.GetValue(guard));
        }
    }

    private class UnknownCommand : Command
    {
        public UnknownCommand()
            : base(Guid.NewGuid(), Guid.NewGuid())
        {
        }
    }
}
