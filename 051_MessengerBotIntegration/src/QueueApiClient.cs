/*
 * Fetches queue channel data from a REST service and wraps the result with its HTTP status.
 * GetQueueChannelsAsync authenticates a request and sends a GET to the api/queues path under the
 * base URL. It then hands the response to ReadPayloadAsync, which deserializes the body on success
 * or extracts an error text otherwise.
 */
using Gardalor;
using Gardalor.ClientServer.Rest.Channels.JsonObjects;
using Gardalor.Util;
using MessengerBotIntegration.SmartAssistant.RequestParameters;
using MessengerBotIntegration.SmartAssistant.Types;
using MessengerBotIntegration.SmartAssistant.Types.RestTypes.Queues;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

internal class QueueApiClient : IQueueClient
{
    private readonly string _baseUrl;
    public QueueApiClient(string baseUrl)
    {
        this._baseUrl = baseUrl;
    }
    public async Task<PayloadWrapper<QueueChannelsData>> GetQueueChannelsAsync(AuthInfo authInfo, GetQueuesRequestParameters getQueuesRequestParameters)
    {
        if (authInfo == null)
        {
            throw new ArgumentNullException("authInfo");
        }
        if (getQueuesRequestParameters == null)
        {
            throw new ArgumentNullException("getQueuesRequestParameters");
        }
        QueueRequest requestParametersAttacher = new QueueRequest();
        // Authentication is applied to the same request object that later sends the GET, so it
        // must happen first.
        ApiAuthenticator.Authenticate(requestParametersAttacher, authInfo);
        string address = UrlHelper.CombineUrl(this._baseUrl, new string[]
        {
            "api/queues"
        });
        HttpResponseMessage httpResponseMessage = await requestParametersAttacher.GetAsync(address);
        PayloadWrapper<QueueChannelsData> result = await ReadPayloadAsync<QueueChannelsData>(httpResponseMessage);
        return result;
    }
    private async Task<PayloadWrapper<T>> ReadPayloadAsync<T>(HttpResponseMessage httpResponseMessage)
    {
        PayloadWrapper<T> result = new PayloadWrapper<T>();
        result.Code = httpResponseMessage.StatusCode;
        result.ErrorMessage = string.Empty;
        PayloadWrapper<T> payloadWrapper = result;
        byte[] responseBytes = await httpResponseMessage.Content.ReadAsByteArrayAsync();
        string responseContent = Encoding.UTF8.GetString(responseBytes);
        // Only status 200 counts as success. Any other code, including other 2xx codes, leaves
        // Payload at its default and fills ErrorMessage from the body, which has already been
        // decoded as UTF-8.
        if (payloadWrapper.Code == HttpStatusCode.OK)
        {
            result.Payload = JsonConvert.DeserializeObject<T>(responseContent);
            return result;
        }
        result.ErrorMessage = this.GetErrorMessage(responseContent);
        return result;
    }
    private string GetErrorMessage(string errorMessageText)
    {
        // A body that deserializes to null, such as an empty one, yields "ERROR: " followed by the
        // raw text. Otherwise the Error field of the parsed description is returned.
        RestErrorDescription restErrorDescription = JsonConvert.DeserializeObject<RestErrorDescription>(errorMessageText);
        if (restErrorDescription == null)
        {
            return "ERROR: " + errorMessageText;
        }
        return restErrorDescription.Error;
    }
}
