namespace Gardalor
{
    /// <summary>
    /// The program's facts as the plug-in host hands them to the plug-ins.
    /// </summary>
    public class PluginAppInfo : IPluginAppInfo
    {
        public PluginAppInfo(string commonApplicationConfigPath)
        {
            CommonApplicationConfigPath = commonApplicationConfigPath;
        }

        public string CommonApplicationConfigPath { get; }
    }
}
