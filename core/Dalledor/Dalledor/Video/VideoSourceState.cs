namespace Dalledor.Video
{
    public enum VideoSourceState
    {
        Ready,
        Running,
        Disposed
    }
}
