namespace Gardalor.GUI.Authentication
{
    /// <summary>What a sign-in dialog shows and where it signs in.</summary>
    public class AuthParametrs
    {
        public AuthParametrs(string title, string serverUrl, bool isServerUrlEditable, bool isSaveCredentialsAllowed)
        {
            Title = title;
            ServerUrl = serverUrl;
            IsServerUrlEditable = isServerUrlEditable;
            IsSaveCredentialsAllowed = isSaveCredentialsAllowed;
        }

        public string Title { get; }

        public string ServerUrl { get; }

        public bool IsServerUrlEditable { get; }

        public bool IsSaveCredentialsAllowed { get; }
    }
}
