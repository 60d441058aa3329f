namespace Gardalor
{
    /// <summary>
    /// Hands out named loggers that all write to the program's log; logs itself under the name "Main".
    /// </summary>
    public interface IMcLogMgr : IMcLogger
    {
        IMcLogger GetLogger(string name);

        /// <summary>Opens the named log; the loggers of that name write to it.</summary>
        IMcLogger CreateLogger(string name);
    }
}
