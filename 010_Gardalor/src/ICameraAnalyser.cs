using System.Threading.Tasks;

/// <summary>
/// A camera's analysis that runs elsewhere: started, it keeps the camera linked to the server that
/// analyses it and hands on that server's events; stopped, it drops the link.
/// </summary>
public interface ICameraAnalyser
{
    Task StartListeningAsync();

    Task StopListeningAsync();

    /// <summary>The answer of the analytics server's analyst to a plug-in's command.</summary>
    Task<object> ProcessAnalystCommandAsync(Gardalor.RealTimeFrameProviding.PluginChannelCommand pluginCommand);
}
