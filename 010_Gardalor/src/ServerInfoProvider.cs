/*
 * Builds server information objects for clients. Each call creates a new ServerInfoEx and lets the
 * injected filler populate it.
 */
using System;
using Gardalor.ClientServer;

/// <summary>
/// Методы сервера для работы с данными сервера.
/// </summary>
public class ServerInfoProvider : IServerInfoProvider 
{
    private readonly ServerInfoFiller _serverInfoFiller;

    /// <summary>
    /// Конструктор.
    /// </summary>
    public ServerInfoProvider(ServerInfoFiller serverInfoFiller) 
    {
        // Rejecting null here means both methods can rely on the filler being present.
        if (serverInfoFiller == null)
            throw new ArgumentNullException("serverInfoFiller");

        _serverInfoFiller = serverInfoFiller;
    }

    /// <summary>
    /// Возвращает информацию о сервере, включая его IP-адес. 
    /// </summary>
    /// <param name="clientIp">IP-адрес клиента, у которого берется информация об IP-адресе сервера.</param>
    public ServerInfoEx GetServerInfoEx(string clientIp)
    {
        // ClientIp is set before filling, so the filler can work out the server address seen from
        // that client.
        ServerInfoEx d = new ServerInfoEx { ClientIp = clientIp };

        _serverInfoFiller.FillServerInfo
            (d);

        return d;
    }

    /// <summary>
    /// Возвращает информацию о сервере.
    /// </summary>
    public ServerInfo GetServerInfo()
    {
        // A ServerInfoEx is filled without a client IP and returned as its base type ServerInfo.
        ServerInfoEx d = new ServerInfoEx();

        _serverInfoFiller.FillServerInfo
            (d);

        return d;
    }
}
