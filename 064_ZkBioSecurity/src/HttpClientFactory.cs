/*
 * Builds an HttpClient whose handler keeps cookies between requests and ORs TLS 1.0 through 1.3
 * into its allowed protocols. Each call creates a new handler, client and cookie store, so no
 * cookies are shared between clients.
 */
using System.Security.Authentication;

internal static class HttpClientFactory
{
	public static global::System.Net.Http.HttpClient CreateHttpClient()
	{
		global::System.Net.Http.HttpClientHandler handler = new global::System.Net.Http.HttpClientHandler
		{
			UseCookies = true
		};
		handler.SslProtocols |= global::System.Security.Authentication.SslProtocols.Tls;
		handler.SslProtocols |= global::System.Security.Authentication.SslProtocols.Tls11;
		handler.SslProtocols |= global::System.Security.Authentication.SslProtocols.Tls12;
		handler.SslProtocols |= global::System.Security.Authentication.SslProtocols.Tls13;
		return new global::System.Net.Http.HttpClient(handler);
	}
}
