namespace Gardalor
{
    /// <summary>The program's log as the video viewers take it (LogWriter).</summary>
    public interface ILogWriter
    {
    }
}
