using System;

namespace Gardalor.GUI.Authentication
{
    /// <summary>One server signed in to: its URL, the user name and, when kept, the protected password.</summary>
    public class AuthHistoryEntry
    {
        public string ServerUrl { get; set; }

        public string UserName { get; set; }

        /// <summary>The password protected for the current Windows user (base64); empty when not kept.</summary>
        public string ProtectedPassword { get; set; }

        public DateTime LastSignInUtc { get; set; }
    }
}
