/*
 * Keeps a client's multicast subscription alive. It registers the client ID for the requested
 * channel and stream type on the current session, and does nothing unless that session is a
 * MulticastServer.
 */
namespace Gardalor.ClientServer
{
    /// <summary>
    /// Обработчик запросов KeepAliveMulticastRequest.
    /// </summary>
    [RequestProcessorRegInfo(NeedAuth = true, NeedConfig = true, NeedLicense = false, NeedSameVersion = false)]
    public class KeepAliveMulticastRequestProcessor : RequestProcessor<KeepAliveMulticastRequest>
    {
        ///<inheritdoc cref="object.ToString()"/>
        public override string ToString()
        {
            return @"KeepAliveMulticastRequestProcessor";
        }

        protected override void ProcessRequestInternal(KeepAliveMulticastRequest request)
        {
            if (GlobalSettings.GetCurrentSession() == null)
                return;

            var multicastTransmitter = GlobalSettings.GetCurrentSession() as MulticastServer;
            if (multicastTransmitter == null)
                return;

            var id = new ChannelDescriptor(request.ChannelId, request.StreamType);
            // The descriptor pairs the channel with its stream type, so one client can hold
            // separate subscriptions per stream of a channel.
            multicastTransmitter.AddSubscription(id, request.ClientId);
        }
    }
}
