using System;
using Gardalor;
using Gardalor.ClientServer;

namespace Gardalor.ConfigProviding.Requests.ConfigWriter
{
    /// <summary>Changes the password of the user the old credentials name.</summary>
    [Serializable, GardalorSerializable]
    public class ChangeUserPasswordRequest : ServerRequest
    {
        public ChangeUserPasswordRequest(ServerUrls serverUrls, AuthInfo authInfo, AuthInfo oldAuthInfo, string newPassword)
            : base(serverUrls, authInfo)
        {
            OldAuthInfo = oldAuthInfo;
            NewPassword = newPassword;
        }

        public AuthInfo OldAuthInfo { get; }

        public string NewPassword { get; }
    }
}
