using System.ServiceModel;
using System.Threading.Tasks;
using ParsecPlugin.Onvif.AccessControlService;

/// <summary>
/// The access-control service of a device, with a login.
/// </summary>
internal class AccessControlClient
{
    private readonly string _url;
    private readonly string _userName;
    private readonly string _password;

    public AccessControlClient(string url, string userName, string password)
    {
        _url = url;
        _userName = userName;
        _password = password;
    }

    /// <summary>
    /// Every access point of the device.
    /// </summary>
    public Task<AccessPoint[]> GetAccessPoints()
    {
        return Task.Run(() =>
        {
            var client = new PACSPortClient(DeviceConnection.CreateBinding(true), new EndpointAddress(_url));
            client.ClientCredentials.UserName.UserName = _userName;
            client.ClientCredentials.UserName.Password = _password;
            try
            {
                return client.GetAccessPoints(new string[0]) ?? new AccessPoint[0];
            }
            finally
            {
                client.Abort();
            }
        });
    }
}
