/*
 * Abstraction over a WebSocket connection. It exposes the close status and its description, and
 * receives into a buffer the caller supplies. It sends data as frames, as chunks or with an
 * explicit message type, each with an end-of-message flag so a message can span several sends, and
 * closes asynchronously.
 */
using System;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;

public interface IWebSocketWrapper
{
	WebSocketCloseStatus? CloseStatus { get; }
	string CloseStatusDescription { get; }
	Task SendFrameAsync(ArraySegment<byte> buffer, bool endOfMessage, CancellationToken cancellationToken);
	Task SendChunkAsync(ArraySegment<byte> buffer, bool endOfMessage, CancellationToken cancellationToken);
	Task SendTypedFrameAsync(ArraySegment<byte> buffer, WebSocketMessageType messageType, bool endOfMessage, CancellationToken cancellationToken);
	Task<WebSocketReceiveResult> ReceiveAsync(ArraySegment<byte> buffer, CancellationToken cancellationToken);
	Task CloseAsync(WebSocketCloseStatus closeStatus, string statusDescription, CancellationToken cancellationToken);
}
