namespace Gardalor
{
    /// <summary>
    /// The program's log under the names its parts use: Instance and Default are both the program's
    /// main log (AppLog).
    /// </summary>
    public static class AppLogger
    {
        public static IMcLogger Instance
        {
            get { return AppLog.Manager; }
        }

        public static IMcLogger Log
        {
            get { return AppLog.Manager; }
        }

        public static IMcLogger Default
        {
            get { return AppLog.Manager; }
        }
    }
}
