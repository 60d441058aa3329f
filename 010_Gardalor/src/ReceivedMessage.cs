using System;
using System.Net.WebSockets;

/// <summary>
/// One whole message received on a web socket: its bytes and its type.
/// </summary>
internal struct ReceivedMessage
{
    public ReceivedMessage(ArraySegment<byte> data, WebSocketMessageType type)
    {
        Data = data;
        Type = type;
    }

    public ArraySegment<byte> Data { get; }

    public WebSocketMessageType Type { get; }
}
