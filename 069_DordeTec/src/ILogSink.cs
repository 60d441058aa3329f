/// <summary>
/// A target that accepts one log message at a time.
/// </summary>
public interface ILogSink
{
    void Log(string message);
}
