using System;

namespace Gardalor
{
    /// <summary>
    /// A user's credentials as the client sends them to servers. The signed-in user's are the current ones.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class AuthInfo
    {
        private static volatile AuthInfo _current;

        public string UserName { get; set; }

        public string Password { get; set; }

        public string UserDisplayName { get; set; }

        public UserType UserType { get; set; }

        /// <summary>Whether the user is one of an outside directory rather than of the common config.</summary>
        public bool IsExternalUser { get; set; }

        public static AuthInfo CreateFromStrings(string userName, string password)
        {
            return new AuthInfo { UserName = userName, Password = password };
        }

        /// <summary>The credentials of a new system's administrator ("root", no password).</summary>
        public static AuthInfo GetDefault()
        {
            return CreateFromStrings("root", string.Empty);
        }

        /// <summary>The signed-in user's credentials; null before sign-in.</summary>
        public static AuthInfo GetCurrent()
        {
            return _current;
        }

        public static void SetCurrent(AuthInfo authInfo)
        {
            _current = authInfo;
        }
    }
}
