/// <summary>
/// Returns a FrameSource for a given FrameSourceRequest through one method.
/// </summary>
internal interface IFrameSourceProvider
{
    FrameSource GetFrameSource(FrameSourceRequest request);
}
