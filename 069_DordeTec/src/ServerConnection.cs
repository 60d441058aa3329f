using System.Diagnostics;
using Gardalor;
using Gardalor.ClientServer;

/// <summary>A server to connect to (its address and port) and the credentials to sign in with.</summary>
public class ServerConnection
{
    private readonly AuthInfo _credentials;

    public ServerConnection()
    {
        _credentials = new AuthInfo();
    }

    public ServerConnection(string address, int port, string user, string password, UserType userType)
    {
        Address = address;
        Port = port;
        _credentials = new AuthInfo { UserName = user, Password = password, UserType = userType, IsExternalUser = userType == UserType.ExternalUser };
    }

    public string Address { get; set; }

    public string ServerAddress => Address;

    public int Port { get; set; }

    public AuthInfo GetUser()
    {
        return _credentials;
    }

    public AuthInfo GetCredentials()
    {
        return _credentials;
    }

    public string GetUserName()
    {
        return _credentials.UserName;
    }

    /// <summary>The process that signs in (this one).</summary>
    public int GetProcessId()
    {
        return Process.GetCurrentProcess().Id;
    }

    /// <summary>The server's address as requests take it.</summary>
    public ServerUrls GetConnectionInfo()
    {
        return new ServerUrls(ServerAddressFormatter.Format(Address, Port));
    }
}
