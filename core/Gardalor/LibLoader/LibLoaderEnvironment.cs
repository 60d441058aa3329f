using Gardalor;

namespace LibLoader
{
    /// <summary>The environment of the program's loaded modules: each module logs under its own name.</summary>
    public static class LibLoaderEnvironment
    {
        public static IMcLogger GetLoggerForModule(string moduleName)
        {
            return AppLog.ForTag(moduleName);
        }
    }
}
