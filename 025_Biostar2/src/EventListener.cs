/*
 * Runs a background loop, started by the constructor, that opens a session through the API client,
 * reads raw messages and raises MessageReceived for each one that parses to an EventMessage.
 * Dispose cancels the shared token, which stops both loops.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

public class EventListener : IDisposable
{
	private readonly ApiClient _apiClient;
    private readonly CancellationTokenSource _cancellationSource = new CancellationTokenSource();

    public EventListener(ApiClient apiClient)
    {
        _apiClient = apiClient;
        // Receiving starts at once, so messages that arrive before a handler subscribes are
        // dropped by the null-conditional invoke.
        Task.Run(ReceiveLoop, _cancellationSource.Token);
    }
    public event EventHandler<EventMessage> MessageReceived;
    public void Dispose()
    {
        _cancellationSource.Cancel();
    }
    private async void ReceiveLoop()
    {
        var token = _cancellationSource.Token;
        // After any failure, including a failed session creation, a fresh session is opened right
        // away until cancellation.
        while (!token.IsCancellationRequested)
            try
            {
				using (ApiSession session = await _apiClient.CreateSessionAsync(token))
                {
                    while (!token.IsCancellationRequested)
                    {
                        var message = await session.ReceiveAsync(token);
                        if (TryParseMessage(message, out EventMessage eventMessage))
                            OnMessageReceived(eventMessage);
                    }
                }
            }
            catch (Exception x)
            {
                BiostarPlugin.Logger.LogException(x, "Torvinix.Biostar2. Error receiving events.");
            }
    }
    private static bool TryParseMessage(string json, out EventMessage message)
    {
        message = null;
        // A message is rejected either when it cannot be parsed or when it parses to a non-event
        // entity.
        if (!BiostarMessageParser.TryParse(json, out BiostarEvent biostarEvent))
        {
            BiostarPlugin.Logger.LogDebug("Can't parse Json message:\r\n" + json + " ");
            return false;
        }
        message = biostarEvent as EventMessage;
        if (message == null)
        {
            BiostarPlugin.Logger.LogDebug("Received unknown entity:\r\n" + json + " ");
            return false;
        }
        return true;
    }
    protected virtual void OnMessageReceived(EventMessage e)
    {
        MessageReceived?.Invoke(this, e);
    }
}
