namespace Gardalor.ClientServer.ClientLib
{
    /// <summary>How the running program was built.</summary>
    public static class Process
    {
        /// <summary>True in a debug build.</summary>
        public static bool IsDebugConfiguration()
        {
#if DEBUG
            return true;
#else
            return false;
#endif
        }
    }
}
