using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using OrionPlugin.Settings;
using OrionWsdlService;

/// <summary>
/// The Orion Pro module's event log as the poller reads it: signed in with the operator's login
/// token, with the module's event types and sections to name the events by.
/// </summary>
internal class OrionEventSource : IDisposable
{
    private readonly OrionGeneralSettings _settings;
    private OrionProClient _client;
    private string _token;

    public OrionEventSource(OrionGeneralSettings settings)
    {
        _settings = settings;
    }

    public List<TEventType> EventTypes { get; private set; } = new List<TEventType>();

    public List<TSection> Sections { get; private set; } = new List<TSection>();

    /// <summary>
    /// Signs in again (through the settings helper, which also lists the sections) and reloads the
    /// event types; throws when the module can't be reached or refuses.
    /// </summary>
    public void Reinitialize()
    {
        Close();
        using (var serviceClient = new OrionServiceClient(_settings))
        {
            TOperationResultString login = serviceClient.GetLoginTokenAsync(_settings.Login, _settings.Password).GetAwaiter().GetResult();
            if (!login.Success)
            {
                throw new OrionException("Orion Pro refused the login: " + login.ServiceError?.Description);
            }

            _token = login.OperationResult;
            Sections = serviceClient.GetSectionDevicesAsync(_token, CancellationToken.None).GetAwaiter().GetResult().ConvertAll(section => section.Section);
        }

        _client = BoolTextFormatter.CreateOrionClient(_settings.Address);
        EventTypes = (Check(_client.GetEventTypes(_token), "event types") ?? new TEventType[0]).ToList();
    }

    public int GetEventsCount(DateTime beginDate, DateTime endDate)
    {
        return Check(Connected.GetEventsCount(beginDate, endDate, _token), "events count");
    }

    public TEvent[] GetEvents(DateTime beginDate, DateTime endDate, int offset, int count)
    {
        return Check(Connected.GetEvents(beginDate, endDate, offset, count, _token), "events") ?? new TEvent[0];
    }

    public void Dispose()
    {
        Close();
    }

    private OrionProClient Connected
    {
        get { return _client ?? throw new InvalidOperationException("Not signed in to Orion Pro"); }
    }

    private static T Check<T>(TOperationResult<T> result, string what)
    {
        if (!result.Success)
        {
            throw new OrionException("An error occured while get " + what + ": " + result.ServiceError?.Description);
        }

        return result.OperationResult;
    }

    private void Close()
    {
        OrionProClient client = _client;
        _client = null;
        if (client == null)
        {
            return;
        }

        try
        {
            client.Close();
        }
        catch (Exception)
        {
            client.Abort();
        }
    }
}
