using System;
using Gardalor;

namespace SelvoTra
{
    /// <summary>The credentials of the player's user, who signs in nowhere: no login, no server.</summary>
    internal class FakeUserCredential : ClientCredentials
    {
        public FakeUserCredential()
            : base(null, string.Empty, AuthenticationMode.Program, Guid.Empty)
        {
        }
    }
}
