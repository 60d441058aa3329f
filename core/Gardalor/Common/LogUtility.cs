using Gardalor;

namespace Common
{
    /// <summary>Named loggers of the program's log.</summary>
    public static class LogUtility
    {
        public static IMcLogger GetLogger(string name)
        {
            return LoggerFactory.GetLogger(name);
        }
    }
}
