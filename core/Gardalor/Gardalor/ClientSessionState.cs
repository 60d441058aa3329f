using System;

namespace Gardalor
{
    /// <summary>The client's sign-in session: its address as the servers see it and the web sign-in form.</summary>
    public static class ClientSessionState
    {
        public static string ClientIpAddress { get; set; }

        /// <summary>The URL of the server's web sign-in form for this computer and session.</summary>
        public static string GetWebLoginForm(string mainServer, string computerName, string localSystemName)
        {
            return "http://" + mainServer + "/login?computer=" + Uri.EscapeDataString(computerName ?? string.Empty)
                + "&session=" + Uri.EscapeDataString(localSystemName ?? string.Empty);
        }
    }
}
