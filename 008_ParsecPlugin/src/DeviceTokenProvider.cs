using System;
using System.Linq;
using System.Threading.Tasks;
using ParsecPlugin.Onvif.DeviceService;
using System.ServiceModel;

/// <summary>
/// Finds a device's services from its device service's service list (asked without credentials).
/// </summary>
internal class DeviceTokenProvider
{
    private const string AccessControlNamespace = "http://www.onvif.org/ver10/accesscontrol/wsdl";
    private const string EventsNamespace = "http://www.onvif.org/ver10/events/wsdl";

    private readonly Uri _deviceServiceUri;

    public DeviceTokenProvider(Uri deviceServiceUri)
    {
        _deviceServiceUri = deviceServiceUri;
    }

    public Task<string> GetAccessControlUrlAsync()
    {
        return GetServiceUrlAsync(AccessControlNamespace);
    }

    public Task<string> GetEventsUrlAsync()
    {
        return GetServiceUrlAsync(EventsNamespace);
    }

    private Task<string> GetServiceUrlAsync(string serviceNamespace)
    {
        return Task.Run(() =>
        {
            var factory = new ChannelFactory<Device>(DeviceConnection.CreateBinding(false), new EndpointAddress(_deviceServiceUri));
            try
            {
                Service[] services = factory.CreateChannel().GetServices(new GetServicesRequest()).Service ?? new Service[0];
                Service service = services.FirstOrDefault(s => s.Namespace == serviceNamespace);
                if (service == null)
                {
                    throw new InvalidOperationException("The device at " + _deviceServiceUri + " offers no service " + serviceNamespace);
                }

                return service.XAddr;
            }
            finally
            {
                factory.Abort();
            }
        });
    }
}
