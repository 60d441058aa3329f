/// <summary>
/// Creates an IFrameCursor for a double position; the cursor is disposable.
/// </summary>
internal interface IFrameTimeMapper
{
    IFrameCursor CreateCursor(double position);
}
