namespace Gardalor
{
    /// <summary>Loggers of the program's parts, each under its own name.</summary>
    public static class LogHelper
    {
        public static IMcLogger CreateLogger(string name)
        {
            return AppLog.ForTag(name);
        }
    }
}
