/// <summary>
/// Receives FrameEvent objects through a single handler method.
/// </summary>
internal interface IEventSink
{
    void HandleEvent(FrameEvent frameEvent);
}
