using System;
using System.IO;
using System.Net.Sockets;
using Gardalor;

/// <summary>
/// A TCP connection as lent buffers: Release sends a buffer, Allocate reads what has arrived,
/// GetReferenceCount tells how many bytes wait to be read. Sends are serialized, so the RTSP answers
/// and the packets of a stream don't mix. It is also the sink a playing client's packets go to.
/// </summary>
internal class SocketStream : IReferencedBytesAllocator, IFrameSink, IDisposable
{
    private readonly TcpClient _client;
    private readonly NetworkStream _stream;
    private readonly object _sendLock = new object();

    public SocketStream(TcpClient client)
    {
        _client = client;
        _stream = client.GetStream();
    }

    /// <summary>The connection's stream, to read requests from.</summary>
    public Stream Stream
    {
        get { return _stream; }
    }

    public bool IsConnected
    {
        get { return _client.Client != null && _client.Connected; }
    }

    public IReferencedBytes Allocate(IBytesMemoryManager memoryManager)
    {
        int available = Math.Max(1, _client.Available);
        IReferencedBytes buffer = memoryManager.CreateReferencedBytes(available);
        int read = _stream.Read(buffer.Data, 0, available);
        if (read == 0)
        {
            buffer.Dispose();
            throw new IOException("The connection was closed");
        }
        if (read == available)
        {
            return buffer;
        }
        IReferencedBytes result = memoryManager.CreateReferencedBytes(read);
        Buffer.BlockCopy(buffer.Data, 0, result.Data, 0, read);
        buffer.Dispose();
        return result;
    }

    public void Release(IReferencedBytes bytes)
    {
        lock (_sendLock)
        {
            _stream.Write(bytes.Data, 0, bytes.Length);
        }
    }

    public int GetReferenceCount()
    {
        return _client.Available;
    }

    public void Flush()
    {
        lock (_sendLock)
        {
            _stream.Flush();
        }
    }

    public void Write(IReferencedBytes bytes)
    {
        Release(bytes);
    }

    public int GetPendingCount()
    {
        return GetReferenceCount();
    }

    public IReferencedBytes TakePending(IBytesMemoryManager memoryManager)
    {
        return Allocate(memoryManager);
    }

    public void Dispose()
    {
        _client.Close();
    }
}
