using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ParsecPlugin.Parsec;
using ParsecPlugin.Settings.GeneralSettings;

/// <summary>
/// The events of one Parsec domain, pulled with the domain's login and named by the domain's
/// access points; shared by the channels that show the domain's access points.
/// </summary>
internal class DomainEventReceiver : IDisposable
{
    private readonly object _sync = new object();
    private EventPump _pump;
    private Dictionary<string, string> _accessPointNames = new Dictionary<string, string>();

    public event Action<EventMessage> EventReceived;

    public string DomainName { get; private set; }

    /// <summary>
    /// Pulls the domain's events from the server (again, when the server or login changed).
    /// </summary>
    public void Connect(ParsecConnection connection, DomainConnectionSettings settings)
    {
        var deviceConnection = new DeviceConnection(connection.GetDeviceServiceUri(), settings.DomainName + "\\" + settings.Login, settings.Password);
        EventPump pump = EventPump.Create(deviceConnection);
        pump.MessageReceived += OnMessageReceived;
        lock (_sync)
        {
            DomainName = settings.DomainName;
            Release(_pump);
            _pump = pump;
        }

        LoadAccessPointNamesAsync(deviceConnection);
    }

    public void Dispose()
    {
        lock (_sync)
        {
            Release(_pump);
            _pump = null;
        }
    }

    private void Release(EventPump pump)
    {
        if (pump != null)
        {
            pump.MessageReceived -= OnMessageReceived;
            pump.Dispose();
        }
    }

    private async void LoadAccessPointNamesAsync(DeviceConnection deviceConnection)
    {
        try
        {
            AccessPointsResponse accessPoints = await new AccessPointsLoader(deviceConnection).GetAccessPointsAsync();
            _accessPointNames = accessPoints.AccessPoints.ToDictionary(point => point.Id, point => point.Name);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "The access points of the domain " + DomainName + " could not be loaded");
        }
    }

    /// <summary>
    /// The message's source is its access point (AccessPointToken, the access point's id); its
    /// data may name the credential holder (CredentialHolderName) and a code (EventCode).
    /// </summary>
    private void OnMessageReceived(EventMessage2 message)
    {
        string token = message.Message?.Source?.GetValue("AccessPointToken");
        if (!Guid.TryParse(token, out Guid accessPointId))
        {
            return;
        }

        int.TryParse(message.Message.Data?.GetValue("EventCode"), out int eventCode);
        EventReceived?.Invoke(new EventMessage
        {
            EventSourceId = accessPointId,
            EventSource = _accessPointNames.TryGetValue(token, out string name) ? name : token,
            EventType = message.Topic,
            EventCode = eventCode,
            Subject = message.Message.Data?.GetValue("CredentialHolderName")
        });
    }
}
