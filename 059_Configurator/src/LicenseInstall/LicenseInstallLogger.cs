namespace Configurator.LicenseInstall
{
    /// <summary>The licence wizard's log.</summary>
    internal static class LicenseInstallLogger
    {
        private static readonly Gardalor.IMcLogger _log = Logger.CreateLogger("LicenseInstall");

        public static void LogInfo(string message)
        {
            _log.LogInfo(message);
        }
    }
}
