/*
 * Finds the device's access control service address, then asks that service for its access points.
 * Each point becomes an item with the point's token as Id and its name as Name.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ParsecPlugin.Onvif.AccessControlService;

internal class AccessPointsLoader
{
    private readonly DeviceConnection _serviceContext;

    public AccessPointsLoader(DeviceConnection serviceContext)
    {
        _serviceContext = serviceContext;
    }

    public async Task<AccessPointsResponse> GetAccessPointsAsync()
    {
        // Each call looks the address up again from the device service address, then builds a
        // client with the connection's user name and password.
        var accessControlUrl = await new DeviceTokenProvider(_serviceContext.GetDeviceServiceUri()).GetAccessControlUrlAsync();
        var control = new AccessControlClient(accessControlUrl, _serviceContext.UserName, _serviceContext.UserPassword);

        var accessPoints = await control.GetAccessPoints();
        var result = new AccessPointsResponse
        {
            AccessPoints = accessPoints.ToList().Select(x => new AccessPointItem
            {
                Id = x.token,
                Name = x.Name
            }).ToList()
        };
        return result;
    }
}
