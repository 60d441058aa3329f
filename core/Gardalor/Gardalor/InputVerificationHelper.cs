using System;

namespace Gardalor
{
    /// <summary>Checks of what the user typed.</summary>
    public static class InputVerificationHelper
    {
        /// <summary>True when the text is no HTTP or HTTPS address of a server (with a host).</summary>
        public static bool GetIsInvalidServer(string serverUrl)
        {
            Uri uri;
            return !Uri.TryCreate(serverUrl, UriKind.Absolute, out uri)
                   || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
                   || string.IsNullOrEmpty(uri.Host);
        }
    }
}
