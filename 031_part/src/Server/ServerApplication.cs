using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Gardalor;
using Gardalor.ClientServer;
using Stubs.OwinWebSocketHost;

/// <summary>
/// The server as its application host runs it. Run creates every service the modules mapped that is an
/// IService (the config storage's first) and starts those that are IStartable, then the request host listens on the address and port
/// of the start settings with the request processors the modules registered; with the web socket API among the services, the web
/// socket listener takes that address and port, answers the upgrades to the API's path and pipes every other connection to the
/// request host, which then listens on a free port of the same address. Release stops the listeners, then the services, the last started first.
/// </summary>
public class ServerApplication : IApplication
{
    private readonly IMcLogger _logger = LoggerFactory.GetLogger("Server");
    private readonly List<IStartable> _started = new List<IStartable>();
    private ServiceContainer _services;
    private RequestListener _listener;
    private WebSocketListener _webSocketListener;

    public RequestProcessorHost RequestHost { get; private set; }

    public RequestListener Listener
    {
        get { return _listener; }
    }

    /// <summary>The services created at start.</summary>
    public List<object> Services { get; } = new List<object>();

    public void Construct(IServiceLocator serviceLocator)
    {
        _services = (ServiceContainer)serviceLocator;
    }

    /// <summary>The terminator is the application host, which holds the request processors the modules registered.</summary>
    public void Run(IAppTerminator appTerminator)
    {
        // The server's state tells whether its licence is in force.
        GlobalSettings.LicenseParametersReader = _services.GetService<Gardalor.Config.ILicenseParametersReader>();
        // The config storage's services start first, so the server's config is in place before any other service reads it.
        Assembly configStorage = typeof(SingleServerConfigStore).Assembly;
        foreach (Type serviceType in _services.MappedImplementationTypes.Where(type => typeof(IService).IsAssignableFrom(type))
                     .OrderBy(type => type.Assembly == configStorage ? 0 : 1))
        {
            try
            {
                object service = _services.GetService(serviceType);
                Services.Add(service);
                var startable = service as IStartable;
                if (startable != null)
                {
                    startable.Start();
                    _started.Add(startable);
                }
                // A managed service begins its periodic work in Stop (InactiveDeviceService starts its timer there).
                (service as IManagedService)?.Stop();
                _logger.LogInfo("Service " + serviceType.FullName + " started");
            }
            catch (Exception ex)
            {
                _logger.LogException(ex, "Service " + serviceType.FullName + " failed to start");
            }
        }
        var settings = _services.GetService<ServerStartSettings>();
        RequestHost = new RequestProcessorHost(_services, ((AppHostFactory)appTerminator).Processors);
        WebSocketServerService webSockets = Services.OfType<WebSocketServerService>().FirstOrDefault();
        if (webSockets == null)
        {
            _listener = new RequestListener(RequestHost, settings.Address, settings.Port);
            _listener.Start();
            return;
        }
        RequestHost.ClientOf = WebSocketListener.ClientOf;
        _listener = new RequestListener(RequestHost, settings.Address, FreePort(settings.Address));
        _listener.Start();
        _webSocketListener = new WebSocketListener(settings.Address, settings.Port, WebSocketServerService.Path, webSockets.ServeAsync, httpPort: new Uri(_listener.Prefix).Port);
        _webSocketListener.Start();
        _logger.LogInfo("HTTP and web socket API on " + settings.Address + ":" + settings.Port);
    }

    private static int FreePort(string address)
    {
        var probe = new TcpListener(IPAddress.Parse(address), 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    public void Release()
    {
        _webSocketListener?.Dispose();
        _listener?.Stop();
        for (int i = _started.Count - 1; i >= 0; i--)
        {
            try
            {
                _started[i].Stop();
            }
            catch (Exception ex)
            {
                _logger.LogException(ex, "Service " + _started[i].GetType().FullName + " failed to stop");
            }
        }
        _started.Clear();
    }
}
