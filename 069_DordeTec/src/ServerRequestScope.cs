using System;
using Gardalor.ClientServer;

/// <summary>Sends a request to its server and keeps the answer's connection open until disposed; throws when the server can't be reached.</summary>
public class ServerRequestScope : IDisposable
{
    private readonly ArchiveConnection _connection;

    public ServerRequestScope(Request request)
    {
        _connection = new ArchiveConnection(request);
    }

    public object GetResult()
    {
        return _connection.GetResult();
    }

    public void Dispose()
    {
        _connection.Dispose();
    }
}
