using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;

namespace Gardalor.MobilePush
{
    /// <summary>
    /// The link to the push notification service (its address is the "PushServiceUrl" application
    /// setting): it delivers the messages of one device, and tells which device tokens it no longer
    /// delivers to. Without the setting nothing is sent.
    /// </summary>
    public class PushTransport
    {
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        /// <summary>The push service's address; the "PushServiceUrl" application setting unless set here.</summary>
        public static string ServiceUrl { get; set; } = (ConfigurationManager.AppSettings["PushServiceUrl"] ?? string.Empty).TrimEnd('/');

        /// <summary>POSTs the device's messages as JSON to /push; false when the service refuses or cannot be reached.</summary>
        public bool SendPushMessagesForDevice(MobilePushDeviceInfo device, IEnumerable<MobilePushMessage> messages, string serverId, string identity)
        {
            if (string.IsNullOrEmpty(ServiceUrl))
            {
                AppLog.ForTag("MobilePush").LogError("No push service address is set (PushServiceUrl).");
                return false;
            }
            var body = new
            {
                device.Token,
                Os = device.Os.ToString(),
                ServerId = serverId,
                Identity = identity,
                Messages = messages.Select(message => new
                {
                    Text = message.MessageToSend,
                    message.ChannelId,
                    message.ChannelName,
                    message.DateTime,
                    message.EventType,
                    message.InitiatorName,
                }).ToList(),
            };
            try
            {
                using (HttpResponseMessage response = Client.PostAsync(ServiceUrl + "/push",
                    new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")).GetAwaiter().GetResult())
                {
                    return response.IsSuccessStatusCode;
                }
            }
            catch (HttpRequestException exception)
            {
                AppLog.ForTag("MobilePush").LogException(exception, "Push service is not reachable");
                return false;
            }
        }

        /// <summary>The XML list of tokens the service no longer delivers to (an empty string when there is none).</summary>
        public string GetUnregisteredDevicesTokens(MobilePushOs os)
        {
            if (string.IsNullOrEmpty(ServiceUrl))
            {
                return string.Empty;
            }
            return Client.GetStringAsync(ServiceUrl + "/unregistered?os=" + os).GetAwaiter().GetResult();
        }
    }
}
