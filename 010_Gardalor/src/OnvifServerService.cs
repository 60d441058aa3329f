using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using Gardalor;
using Gardalor.ClientServer.Onvif.ServiceReferences;
using Gardalor.ClientServer.Onvif.ServiceReferences.AnalyticsDevice;
using Gardalor.ClientServer.Onvif.ServiceReferences.Analytics;
using Gardalor.ClientServer.Onvif.ServiceReferences.Media;
using Gardalor.ClientServer.Onvif.ServiceReferences.Receiver;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

/// <summary>
/// The server's ONVIF device endpoint, run while the server settings enable it (OnvifServerSettings):
/// the media, receiver, analytics device and rule engine services, SOAP 1.2 over HTTP at
/// http://{this server's address in the common config}:{Port}/onvif/{media|receiver|analytics_device|analytics}.
/// They hand out the channels bound to this server (GlobalSettings.GetServerId) with their RTSP stream
/// URIs. The port is the "OnvifPort" application setting, 8000 when it is not set.
/// </summary>
public class OnvifServerService : IService, IStartable
{
    private const int DefaultPort = 8000;

    private readonly VideoServerProvider _videoServerProvider;
    private readonly IChannelsConfigReader _channelsConfigReader;
    private readonly IRtChannelsProvider _rtChannelsProvider;
    private readonly IServerRegistry _serverRegistry;
    private readonly List<ServiceHost> _hosts = new List<ServiceHost>();

    public OnvifServerService(VideoServerProvider videoServerProvider, IChannelsConfigReader channelsConfigReader,
        IRtChannelsProvider rtChannelsProvider, IServerRegistry serverRegistry)
    {
        _videoServerProvider = videoServerProvider;
        _channelsConfigReader = channelsConfigReader;
        _rtChannelsProvider = rtChannelsProvider;
        _serverRegistry = serverRegistry;
    }

    public static int Port { get; set; } =
        int.TryParse(ConfigurationManager.AppSettings["OnvifPort"], out int port) ? port : DefaultPort;

    /// <summary>The address the services answer at, while they run.</summary>
    public string BaseAddress { get; private set; }

    /// <summary>The channels the services offer, while they run (OnvifAuthorizator lets the ONVIF account watch them).</summary>
    internal OnvifChannelProvider ChannelProvider { get; private set; }

    /// <summary>The ONVIF account's password as the stream URIs carry it (the MD5 of OnvifServerSettings.PlainPassword), while the services run.</summary>
    internal string PasswordHash { get; private set; }

    public void Start()
    {
        ServerSettings settings = _videoServerProvider.GetServerSettings();
        if (!settings.OnvifServerSettings.IsEnabled)
        {
            return;
        }
        Guid serverId = _serverRegistry.GetLocalServerId();
        string address = _serverRegistry.GetServerAddress(serverId);
        if (string.IsNullOrEmpty(address))
        {
            ServerLog.LogInfo("The ONVIF server does not run: the common config has no server " + serverId);
            return;
        }
        var channelProvider = new OnvifChannelProvider(_channelsConfigReader, _rtChannelsProvider, settings.RtspServerSettings,
            settings.OnvifServerSettings.PlainPassword, serverId);
        var profileGenerator = new OnvifProfileGenerator(new ChannelMetricsProvider(_channelsConfigReader), channelProvider);
        string baseAddress = "http://" + address + ":" + Port;
        try
        {
            Open(new MediaService(channelProvider, profileGenerator, _channelsConfigReader), typeof(IMedia), MediaService.BuildServiceAddress(baseAddress));
            Open(new ReceiverService(channelProvider, profileGenerator, _channelsConfigReader), typeof(IReceiverPort), ReceiverService.BuildServiceAddress(baseAddress));
            Open(new AnalyticsDeviceService(channelProvider, profileGenerator), typeof(IAnalyticsDevicePort), AnalyticsDeviceService.BuildServiceAddress(baseAddress));
            Open(new RuleEngineService(), typeof(IRuleEnginePort), RuleEngineService.BuildServiceAddress(baseAddress));
        }
        catch (Exception ex)
        {
            ServerLog.LogError(ex, "The ONVIF server could not start at " + baseAddress);
            Stop();
            return;
        }
        BaseAddress = baseAddress;
        PasswordHash = MD5Helper.MD5HashWithCheckEmpty(settings.OnvifServerSettings.PlainPassword);
        ChannelProvider = channelProvider;
        ServerLog.LogInfo("The ONVIF server answers at " + baseAddress + "/onvif/");
    }

    public void Stop()
    {
        foreach (ServiceHost host in _hosts)
        {
            try
            {
                host.Close();
            }
            catch (Exception ex)
            {
                ServerLog.LogInfoException(ex, "An ONVIF service did not close cleanly");
            }
        }
        _hosts.Clear();
        BaseAddress = null;
        ChannelProvider = null;
    }

    private void Open(object service, Type contract, string address)
    {
        var host = new ServiceHost(service);
        host.Description.Behaviors.Find<ServiceBehaviorAttribute>().InstanceContextMode = InstanceContextMode.Single;
        var binding = new CustomBinding(new TextMessageEncodingBindingElement(MessageVersion.Soap12, Encoding.UTF8), new HttpTransportBindingElement());
        host.AddServiceEndpoint(contract, binding, address);
        _hosts.Add(host);
        host.Open();
    }
}
