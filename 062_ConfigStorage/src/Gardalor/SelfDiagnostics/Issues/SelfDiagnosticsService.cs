namespace Gardalor.SelfDiagnostics.Issues
{
    /// <summary>The server's self-diagnostics: one list of issues for the whole server.</summary>
    public class SelfDiagnosticsService : SelfDiagnosticsController, IService
    {
    }
}
