using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.MessengerBotIntegrationDTO;
using Newtonsoft.Json;

/// <summary>
/// Sends a request to the bot service: the data as a JSON body, the account (its login and password
/// hash) as HTTP Basic credentials. An answer with an error status is handed back like any other; no
/// answer at all gives null.
/// </summary>
internal class HttpRequestService : IService, IHttpRequestService
{
    public async Task<HttpWebResponse> SendHttpRequestAsync(string url, string method, AccountCredential credentials = null, object data = null)
    {
        try
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            if (credentials != null)
            {
                request.Headers[HttpRequestHeader.Authorization] = BasicAuthHeader.CreateAuthenticationString(credentials.UserName, credentials.PasswordHash);
            }
            if (data != null)
            {
                byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(data));
                request.ContentType = "application/json; charset=utf-8";
                using (Stream stream = await request.GetRequestStreamAsync())
                {
                    await stream.WriteAsync(body, 0, body.Length);
                }
            }
            else if (method != "GET")
            {
                request.ContentLength = 0;
            }
            return (HttpWebResponse)await request.GetResponseAsync();
        }
        catch (WebException ex) when (ex.Response is HttpWebResponse)
        {
            return (HttpWebResponse)ex.Response;
        }
        catch (WebException ex)
        {
            LoggerFactory.LogException(ex, "The bot service did not answer " + method + " " + url);
            return null;
        }
    }
}
