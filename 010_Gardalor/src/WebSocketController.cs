/// <summary>
/// The base of the classes that serve one web socket connection each (WebSocketHandler).
/// </summary>
public abstract class WebSocketController
{
}
