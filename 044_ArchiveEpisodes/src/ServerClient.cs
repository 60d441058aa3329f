using Gardalor;
using Gardalor.ClientServer;

/// <summary>A client of one server with one user's credentials.</summary>
public interface ServerClient
{
    ServerUrls ServerUrls { get; }

    AuthInfo AuthInfo { get; }
}
