namespace Gardalor.GUI.Authentication
{
    /// <summary>Signs the user in to a server (used when a second system is joined to the current one).</summary>
    public interface IAuthenticationService
    {
        /// <summary>The credentials of the last sign-in.</summary>
        ServerCredentials Credentials { get; }

        /// <summary>Asks for credentials as the parameters say; true once they signed in.</summary>
        bool Authenticate(IAuthParametersGetter authParametersGetter, AuthParametrs authParametrs);
    }
}
