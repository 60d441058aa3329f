using System;
using Gardalor.GUI.Authentication;

/// <summary>
/// The shell's sign-in: asks for credentials for the request's server until the responder accepts
/// them (true, with the connection) or the user cancels (false).
/// </summary>
public interface IAuthenticationService : IDisposable
{
    bool Authenticate(IAuthRequester requester, IAuthResponder responder, AuthenticationRequest request, out ServerConnection connection);
}
