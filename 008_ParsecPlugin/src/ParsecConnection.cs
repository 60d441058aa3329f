using System;
using System.ServiceModel;
using System.Threading.Tasks;
using ParsecPlugin.Settings.GeneralSettings;
using ParsecService;

/// <summary>
/// A Parsec server: its integration service (persons and organisation) and its ONVIF device
/// service (events, access points), both under the server's URL.
/// </summary>
public class ParsecConnection
{
    public ParsecConnection(string address, int port)
        : this("http://" + address + ":" + port)
    {
    }

    public ParsecConnection(string url)
    {
        Url = url.TrimEnd('/');
        var binding = new BasicHttpBinding(BasicHttpSecurityMode.None) { MaxReceivedMessageSize = 16777216L };
        IntegrationService = new IntegrationServiceSoapClient(binding, new EndpointAddress(Url + "/IntegrationService/IntegrationService.asmx"));
    }

    public string Url { get; }

    public IntegrationServiceSoapClient IntegrationService { get; }

    public Uri GetDeviceServiceUri()
    {
        return new Uri(Url + "/onvif/device_service");
    }

    /// <summary>
    /// Opens a session of the integration service with the domain's login.
    /// </summary>
    public async Task<ParsecConnection2> OpenSessionAsync(DomainConnectionSettings connectionSettings)
    {
        Guid sessionId = await IntegrationService.OpenSessionAsync(connectionSettings.DomainName, connectionSettings.Login, connectionSettings.Password);
        return new ParsecConnection2(this, sessionId);
    }
}
