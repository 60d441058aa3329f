namespace Gardalor.Analysis
{
    /// <summary>
    /// The program (client or configurator) that opens a plug-in's settings dialog for a channel.
    /// </summary>
    public interface ISettingsHost
    {
    }
}
