/*
 * Builds an HttpClient that asks for JSON responses and permits TLS 1.0 through 1.3. Each call
 * creates a new client and handler, which the caller then owns.
 */
using System.Net.Http;
using System.Net.Http.Headers;

public static class HttpClientFactory
{
    public static HttpClient BuildHttpClient()
    {
        var handler = new HttpClientHandler();
        
        // OR-ing adds these protocols on top of whatever value the handler starts with, rather
        // than replacing it.
        handler.SslProtocols |= System.Security.Authentication.SslProtocols.Tls;
        handler.SslProtocols |= System.Security.Authentication.SslProtocols.Tls11;
        handler.SslProtocols |= System.Security.Authentication.SslProtocols.Tls12;
        handler.SslProtocols |= System.Security.Authentication.SslProtocols.Tls13;

        var client = new HttpClient(handler);
        var acceptHeader = new MediaTypeWithQualityHeaderValue("application/json");
        client.DefaultRequestHeaders.Accept.Add(acceptHeader);

        return client;
    }
}
