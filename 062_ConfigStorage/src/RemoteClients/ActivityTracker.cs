using System;
using System.Collections.Generic;
using Gardalor.ClientServer;

/// <summary>When each client (user at an address, ClientRequestData.UserDomain) last asked this server for its config.</summary>
internal static class ActivityTracker
{
    private static readonly Dictionary<string, DateTime> LastActivity = new Dictionary<string, DateTime>();

    public static void Register(ClientRequestData client)
    {
        if (client == null)
        {
            return;
        }
        lock (LastActivity)
        {
            LastActivity[client.UserName + "@" + client.UserDomain] = DateTime.UtcNow;
        }
    }
}
