namespace Gardalor
{
    /// <summary>
    /// What a plug-in learns of the program that loads it; handed out by <see cref="IPluginHost.GetAppInfo"/>.
    /// </summary>
    public interface IPluginAppInfo
    {
        /// <summary>
        /// The folder where the program keeps the configuration files shared by all its users.
        /// </summary>
        string CommonApplicationConfigPath { get; }
    }
}
