/*
 * Handles an exit-multicast request by moving the client's subscription for one channel and stream
 * type on the current session. It returns silently when there is no session or when the session is
 * not a MulticastServer.
 */
namespace Gardalor.ClientServer
{
    [RequestProcessorRegInfo(NeedAuth = true, NeedConfig = true, NeedLicense = false, NeedSameVersion = false)]
    public class ExitMulticastRequestProcessor : RequestProcessor<ExitMulticastRequest>
    {
        public override string ToString()
        {
            return nameof(ExitMulticastRequestProcessor);
        }

        protected override void ProcessRequestInternal(ExitMulticastRequest request)
        {
            if (GlobalSettings.GetCurrentSession() == null)
            {
                return;
            }

            var multicastServerService = GlobalSettings.GetCurrentSession() as MulticastServer;

            if (multicastServerService == null)
            {
                return;
            }

            var key = new ChannelDescriptor(request.ChannelId, request.StreamType);
            multicastServerService.ReassignSubscription(key, request.ClientId);            
        }
    }

}
