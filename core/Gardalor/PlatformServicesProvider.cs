using Gardalor;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.PlatformDependent;

/// <summary>
/// The server's way to the services of the platform it runs on: drives, network adapters, zip
/// files, running programs, the platform's information and its HTTP helpers.
/// </summary>
public class PlatformServicesProvider
{
    private readonly ArchiveDrivesService _archiveDrivesService = new ArchiveDrivesService();
    private readonly PlatformServicesProxy _platformServicesProxy = new PlatformServicesProxy();
    private readonly NetworkAdapterInfoProvider _networkAdapterInfoProvider = new NetworkAdapterInfoProvider();
    private readonly PlatformServices _platformServices = new PlatformServices();
    private readonly ActualPlatformServices _actualPlatformServices = new ActualPlatformServices();
    private readonly SystemDeviceServices _systemDeviceServices = new SystemDeviceServices();

    public IPlatformEnvironmentService PlatformEnvironmentService { get; } = new PlatformEnvironmentService();

    public ZipNetService ZipNetService { get; } = new ZipNetService();

    public ApplicationStarter ApplicationStarter { get; } = new ApplicationStarter();

    public ArchiveDrivesService GetArchiveDrivesService()
    {
        return _archiveDrivesService;
    }

    public PlatformServicesProxy GetPlatformServicesProxy()
    {
        return _platformServicesProxy;
    }

    public NetworkAdapterInfoProvider GetNetworkAdapterInfoProvider()
    {
        return _networkAdapterInfoProvider;
    }

    public ActualPlatformServices GetActualPlatformServices()
    {
        return _actualPlatformServices;
    }

    public SystemDeviceServices GetSystemDeviceServices()
    {
        return _systemDeviceServices;
    }

    public PlatformServices GetPlatformServices()
    {
        return _platformServices;
    }
}
