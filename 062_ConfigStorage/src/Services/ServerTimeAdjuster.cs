using System;
using Gardalor;

/// <summary>
/// The machine's clock belongs to the operating system's time service: the server does not set it, it
/// writes how far its clock is from the config storage's, so the administrator can set it.
/// </summary>
internal class ServerTimeAdjuster : IServerTimeAdjuster
{
    public void SetTimeSync(DateTime utcTime)
    {
        Loggers.ServerLogger.LogError(string.Format("The server's clock is {0:0.0} s off the config storage's ({1:u}); set the machine's clock",
            (DateTime.UtcNow - utcTime).TotalSeconds, utcTime));
    }
}
