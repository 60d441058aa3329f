using System;

namespace Gardalor.Config.Services
{
    /// <summary>
    /// A login and password sent to an outside service by HTTP basic authorization.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class BasicAuthorizationCredentials
    {
        public string Login { get; set; }

        public string Password { get; set; }
    }
}
