using System.IO;
using System.Text;
using Gardalor;

/// <summary>
/// The RTSP requests of a connection, as text: a request is its header lines up to the empty line and
/// the body its Content-Length gives; interleaved data the client sends between requests ('$',
/// channel, length, data) is skipped. Answers are sent as they are.
/// </summary>
internal class RtspMessageChannel : MessageChannelBase
{
    private readonly SocketStream _socket;

    public RtspMessageChannel(SocketStream socket, IBytesMemoryManager memoryManager)
        : base(memoryManager)
    {
        _socket = socket;
    }

    public override bool IsConnected
    {
        get { return _socket.IsConnected; }
    }

    /// <summary>The next request, or null when the client closed the connection.</summary>
    public override string ReceiveMessage()
    {
        ThrowIfDisposed();
        Stream stream = _socket.Stream;
        var header = new StringBuilder();
        while (true)
        {
            int value = stream.ReadByte();
            if (value < 0)
            {
                return null;
            }
            if (value == '$' && header.Length == 0)
            {
                stream.ReadByte();
                int length = (stream.ReadByte() << 8) | stream.ReadByte();
                for (int i = 0; i < length && stream.ReadByte() >= 0; i++)
                {
                }
                continue;
            }
            if ((value == '\r' || value == '\n') && header.Length == 0)
            {
                continue;
            }
            header.Append((char)value);
            if (value == '\n' && (EndsWith(header, "\r\n\r\n") || EndsWith(header, "\n\n")))
            {
                break;
            }
        }
        string message = header.ToString();
        int contentLength = GetContentLength(message);
        if (contentLength > 0)
        {
            var body = new byte[contentLength];
            int read = 0;
            while (read < contentLength)
            {
                int count = stream.Read(body, read, contentLength - read);
                if (count == 0)
                {
                    return null;
                }
                read += count;
            }
            message += Encoding.UTF8.GetString(body);
        }
        return message;
    }

    public override void SendMessage(string text)
    {
        ThrowIfDisposed();
        byte[] data = Encoding.UTF8.GetBytes(text);
        using (IReferencedBytes bytes = memoryManager.CreateReferencedBytesFrom(data))
        {
            _socket.Release(bytes);
        }
    }

    private static bool EndsWith(StringBuilder text, string end)
    {
        if (text.Length < end.Length)
        {
            return false;
        }
        for (int i = 0; i < end.Length; i++)
        {
            if (text[text.Length - end.Length + i] != end[i])
            {
                return false;
            }
        }
        return true;
    }

    private static int GetContentLength(string message)
    {
        foreach (string line in message.Split('\n'))
        {
            int colon = line.IndexOf(':');
            int length;
            if (colon > 0 && line.Substring(0, colon).Trim().Equals("Content-Length", System.StringComparison.OrdinalIgnoreCase)
                && int.TryParse(line.Substring(colon + 1).Trim(), out length))
            {
                return length;
            }
        }
        return 0;
    }
}
