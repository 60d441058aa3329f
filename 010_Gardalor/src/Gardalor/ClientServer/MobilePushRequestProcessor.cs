/*
 * Forwards push messages from a client to the mobile push sender. Every message is first forced to
 * the Single send type, then all are passed as one list to SendCollapseMessage.
 */
using System.Linq;
using Gardalor.MobilePush;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Обработчик запроса MobilePushRequest.
    /// </summary>
    [RequestProcessorRegInfo(NeedAuth = true, NeedConfig = true, NeedLicense = true, NeedSameVersion = false)]
    public class MobilePushRequestProcessor : RequestProcessor<MobilePushRequest>
    {
        private readonly MobilePushSender _mobilePush;
        public MobilePushRequestProcessor(MobilePushSender mobilePush)
        {
            _mobilePush = mobilePush;
        }

        protected override void ProcessRequestInternal(MobilePushRequest request)
        {
            // When the processor was built without a sender, the request is silently ignored.
            if (_mobilePush == null)
                return;

            foreach (var message in request.MessagesToSend)
            {
                message.SendType = MobilePushSendType.Single;
            }
            _mobilePush.SendCollapseMessage(request.MessagesToSend.ToList());
        }
    }
}
