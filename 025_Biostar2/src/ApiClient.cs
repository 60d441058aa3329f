using System;
using System.Net.Http;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Torvinix.Biostar2.Settings;

/// <summary>
/// Opens sessions with a Biostar 2 server: signs in over its HTTP API (POST /api/login answers with
/// the session id in the "bs-session-id" header), opens the event stream (web socket /wsapi, which
/// takes the session id as its first message) and starts the events on it (POST /api/events/start).
/// </summary>
public class ApiClient
{
    public const string SessionIdHeader = "bs-session-id";

    private readonly BiostarGeneralSettings _settings;

    public ApiClient(BiostarGeneralSettings settings)
    {
        _settings = settings;
    }

    public async Task<ApiSession> CreateSessionAsync(CancellationToken cancellationToken)
    {
        string sessionId = await LoginAsync(cancellationToken);
        var webSocket = new ClientWebSocket();
        try
        {
            var streamUri = new Uri((_settings.IsSecureConnectionEnabled ? "wss" : "ws") + "://" + _settings.Host + "/wsapi");
            await webSocket.ConnectAsync(streamUri, cancellationToken);
            byte[] sessionMessage = Encoding.UTF8.GetBytes(SessionIdHeader + "=" + sessionId);
            await webSocket.SendAsync(new ArraySegment<byte>(sessionMessage), WebSocketMessageType.Text, true, cancellationToken);

            var client = new SimpleHttpClient(_settings.BaseHttpUrl, sessionId);
            await client.PostAsync("/api/events/start", cancellationToken);
            return new ApiSession(sessionId, webSocket);
        }
        catch (Exception ex) when (ex is WebSocketException || ex is RequestResponseException)
        {
            webSocket.Dispose();
            throw new BiostarException("Biostar. Error opening the event stream", ex);
        }
    }

    private async Task<string> LoginAsync(CancellationToken cancellationToken)
    {
        string body = JsonConvert.SerializeObject(new { User = new { login_id = _settings.UserName, password = _settings.Password } });
        using (HttpClient httpClient = HttpClientFactory.BuildHttpClient())
        using (var content = new StringContent(body, Encoding.UTF8, "application/json"))
        {
            HttpResponseMessage response;
            try
            {
                response = await httpClient.PostAsync(_settings.BaseHttpUrl + "/api/login", content, cancellationToken);
            }
            catch (HttpRequestException ex)
            {
                throw new BiostarException("Biostar. Error connecting to " + _settings.BaseHttpUrl, ex);
            }

            using (response)
            {
                if (!response.IsSuccessStatusCode || !response.Headers.TryGetValues(SessionIdHeader, out var sessionIds))
                {
                    throw new LoginSessionException(await response.Content.ReadAsStringAsync());
                }

                return string.Join(string.Empty, sessionIds);
            }
        }
    }
}
