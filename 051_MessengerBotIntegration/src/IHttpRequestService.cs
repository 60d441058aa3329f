/*
 * Contract for sending an HTTP request to an address and endpoint. The credentials and data
 * arguments are optional and default to null.
 */
using Gardalor;
using Gardalor.MessengerBotIntegrationDTO;
using System.Net;
using System.Threading.Tasks;

internal interface IHttpRequestService : IService
{
    Task<HttpWebResponse> SendHttpRequestAsync(string smartAssistantAddress, string endpoint, AccountCredential credentials = null, object data = null);
}
