namespace Gardalor.Diagnostics
{
    /// <summary>Named loggers of the program's log.</summary>
    public static class LogProvider
    {
        public static IMcLogger GetLogger(string name)
        {
            return LoggerFactory.GetLogger(name);
        }
    }
}
