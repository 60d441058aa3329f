using System;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.Config.CameraStreams;

/// <summary>
/// Runs the multicast server while the server settings allow multicast: it is the server's current
/// session, which the multicast keep-alive and exit requests of the clients reach.
/// </summary>
internal class MulticastSessionService : IService, IStartable
{
    private readonly VideoServerProvider _videoServerProvider;
    private readonly PlatformServicesProvider _platformServicesProvider;
    private readonly IChannelsConfigReader _channelsConfigReader;
    private readonly ICameraStreamSettingsProvider _cameraStreamSettingsProvider;
    private MulticastServer _multicastServer;

    public MulticastSessionService(VideoServerProvider videoServerProvider, PlatformServicesProvider platformServicesProvider,
        IChannelsConfigReader channelsConfigReader, ICameraStreamSettingsProvider cameraStreamSettingsProvider)
    {
        _videoServerProvider = videoServerProvider;
        _platformServicesProvider = platformServicesProvider;
        _channelsConfigReader = channelsConfigReader;
        _cameraStreamSettingsProvider = cameraStreamSettingsProvider;
    }

    public void Start()
    {
        ServerSettings settings = _videoServerProvider.GetServerSettings();
        if (!settings.MulticastAllowed)
        {
            return;
        }
        try
        {
            _multicastServer = new MulticastServer(_platformServicesProvider, _channelsConfigReader, "Multicast",
                settings.MulticastInterfaceMacAddress, _cameraStreamSettingsProvider);
        }
        catch (Exception exception)
        {
            AppLog.LogException(exception, "Multicast cannot run");
            return;
        }
        _multicastServer.Start();
        GlobalSettings.SetCurrentSession(_multicastServer);
    }

    public void Stop()
    {
        if (_multicastServer == null)
        {
            return;
        }
        GlobalSettings.SetCurrentSession(null);
        _multicastServer.RemoveAllSubscriptions();
        _multicastServer.Stop();
        _multicastServer = null;
    }
}
