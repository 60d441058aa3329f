using System;

/// <summary>
/// An open session of the Parsec integration service; closed on Dispose.
/// </summary>
public class ParsecConnection2 : IDisposable
{
    private readonly ParsecConnection _connection;

    public ParsecConnection2(ParsecConnection connection, Guid sessionId)
    {
        _connection = connection;
        SessionId = sessionId;
    }

    /// <summary>The session's id, which every call of the session carries.</summary>
    public Guid SessionId { get; }

    public void Dispose()
    {
        _connection.IntegrationService.CloseSession(SessionId);
    }
}
