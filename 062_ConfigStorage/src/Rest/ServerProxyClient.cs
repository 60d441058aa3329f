using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ClientServer;

/// <summary>
/// Hands a raw HTTP request on to another server (the same method, path, query, headers and body) and
/// answers with what that server answered.
/// </summary>
internal class ServerProxyClient
{
    private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromMinutes(1) };
    private static readonly string[] HeadersNotHandedOn = { "Host", "Content-Length", "Content-Type", "Connection", "Transfer-Encoding", "Expect" };

    private readonly RawRequestContext _context;

    public ServerProxyClient(RawRequestContext context)
    {
        _context = context;
    }

    /// <summary>False when the other server can't be reached.</summary>
    public async Task<bool> ProxyRequestAsync(ServerUrls serverUrls, IDictionary<string, string> additionalHeaders)
    {
        RawHttpRequest request = _context.Request;
        if (serverUrls == null || string.IsNullOrEmpty(serverUrls.LocalUrl))
        {
            return false;
        }
        var message = new HttpRequestMessage(new HttpMethod(request.HttpMethod), serverUrls.LocalUrl.TrimEnd('/') + request.RawUrl);
        foreach (string name in request.Headers.AllKeys.Where(name => !HeadersNotHandedOn.Contains(name, StringComparer.OrdinalIgnoreCase)))
        {
            message.Headers.TryAddWithoutValidation(name, request.Headers[name]);
        }
        if (additionalHeaders != null)
        {
            foreach (KeyValuePair<string, string> header in additionalHeaders)
            {
                message.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
        }
        if (request.HttpMethod != "GET" && request.HttpMethod != "HEAD")
        {
            var body = new MemoryStream();
            request.InputStream.CopyTo(body);
            message.Content = new ByteArrayContent(body.ToArray());
            if (!string.IsNullOrEmpty(request.ContentType))
            {
                message.Content.Headers.TryAddWithoutValidation("Content-Type", request.ContentType);
            }
        }
        HttpResponseMessage answer;
        try
        {
            answer = await Client.SendAsync(message).ConfigureAwait(false);
        }
        catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException)
        {
            LoggerFactory.LogExceptionInfo(ex, "Could not hand the request on to " + serverUrls.LocalUrl);
            return false;
        }
        using (answer)
        {
            byte[] data = await answer.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
            RawHttpResponse response = _context.Response;
            response.StatusCode = (int)answer.StatusCode;
            if (answer.Content.Headers.ContentType != null)
            {
                response.ContentType = answer.Content.Headers.ContentType.ToString();
            }
            response.SetContentLength(data.Length);
            response.GetOutputStream().Write(data, 0, data.Length);
        }
        return true;
    }
}
