/*
 * Holds one client's session data: the client and session ids, a releaser scope, the credentials
 * and a persistence flag. All are get-only properties set once by the constructor.
 */
using System;
using Gardalor;

internal partial class ClientSession
{
    public ClientSession(Guid clientId, Guid sessionId, IResourceReleaser scope, AuthInfo credentials, bool isPersistent)
    {
        ClientId = clientId;
        SessionId = sessionId;
        Scope = scope;
        Credentials = credentials;
        IsPersistent = isPersistent;
    }

    public Guid ClientId { get; }

    public Guid SessionId { get; }

    public IResourceReleaser Scope { get; }

    public AuthInfo Credentials { get; }

    public bool IsPersistent { get; }
}
