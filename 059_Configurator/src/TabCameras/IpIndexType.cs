/*
 * Address family selector: Ipv4, which is the default, or Ipv6.
 */
namespace Configurator.TabCameras
{
    public enum IpIndexType
    {
        Ipv4,
        Ipv6
    }
}
