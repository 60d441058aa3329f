using System;
using System.IO;
using System.Threading;

/// <summary>
/// An input controller whose device sends its state as bytes on a stream: a worker reads the stream
/// and hands each read on to Process until the controller is disposed or the stream ends.
/// </summary>
public abstract class StreamInputController : InputControllerBase, IDisposable
{
    private readonly Stream _stream;
    private readonly Thread _reader;
    private volatile bool _disposed;

    protected StreamInputController(string name, Stream stream)
    {
        Name = name;
        _stream = stream;
        _reader = new Thread(Read) { IsBackground = true, Name = "Input controller " + name };
        _reader.Start();
    }

    public string Name { get; }

    /// <summary>The bytes of one read of the device.</summary>
    protected internal abstract void Process(ByteSegment data);

    public void Dispose()
    {
        _disposed = true;
        _stream.Dispose();
    }

    private void Read()
    {
        var buffer = new byte[256];
        try
        {
            int count;
            while (!_disposed && (count = _stream.Read(buffer, 0, buffer.Length)) > 0)
            {
                Process(new ByteSegment(buffer, 0, count));
            }
        }
        catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException)
        {
            if (!_disposed)
            {
                PluginLog.Logger?.LogException(ex, "The input controller " + Name + " stopped");
            }
        }
    }
}
