/// <summary>
/// Ends the running application with an exit code; the reason goes to the log.
/// </summary>
public interface IAppTerminator : Gardalor.IApplicationTerminator
{
    /// <summary>Ends the application normally (exit code 0).</summary>
    void Terminate(string reason);
}
