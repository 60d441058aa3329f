/*
 * Turns a Smart Assistant push request into mobile push messages and hands them to the push
 * sender. The parameters are deserialized from the request, and each non-null notification is
 * mapped to a MobilePushRunnableMessage. Sending runs as a long-running task that this method
 * awaits. No reply is sent back to the assistant.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gardalor.MessengerBotIntegration.DataTransferObject;
using Gardalor.MobilePush;
using Gardalor.Util.TaskUtility;
using MessengerBotIntegration.SmartAssistant.RequestParameters;
using MessengerBotIntegration.SmartAssistant.Types.RestTypes;
using Newtonsoft.Json;

internal class SendPushNotificationsRequestProcessor : SmartAssistantRequestProcessorBase
{
  /*
   просто оконсьюм пуши и отошлем на обработку
*/

  private readonly IMobilePushSender _mobilePushSender;

  public SendPushNotificationsRequestProcessor(IMobilePushSender mobilePushSender,
                                               SmartAssistantRequest smartAssistantRequest) : base(
    smartAssistantRequest)
  {
    _mobilePushSender = mobilePushSender;
  }

  public override async Task ProcessRequestAsync()
  {
    var parameters =
      JsonConvert.DeserializeObject<SendPushNotificationsToUsersRequestParameters>(
        DataTransferObject.Parameters.ToString());

    // The mapping is lazy, so CreateRunnableMessage runs only when SendMessages enumerates the
    // sequence.
    var pushes = CreateRunnableMessages(parameters.PushNotifications);

    await TaskLauncher.RunLongRunningTaskAsync(() => _mobilePushSender.SendMessages(pushes));
  }

  private static IEnumerable<MobilePushRunnableMessage> CreateRunnableMessages(
    IReadOnlyCollection<PushNotification> notifications)
  {
    // A missing list yields an empty list, and null entries are skipped, so [a, null, b] produces
    // two messages.
    if (notifications == null)
    {
      return new List<MobilePushRunnableMessage>();
    }

    return notifications.Where(notification => notification != null).Select(CreateRunnableMessage);
  }

  private static MobilePushRunnableMessage CreateRunnableMessage(PushNotification notification)
  {
    // UsersToSend must be non-null, since Select throws on a null source. Only Id and Name are
    // copied into each config user.
    var users = notification.UsersToSend.Select(user => new Gardalor.Config.User() { Id = user.Id, Name = user.Name }).ToList();

    return new MobilePushRunnableMessage()
           {
             SendType = MobilePushSendType.Message,
             ChannelId = notification.ChannelId,
             ChannelName = notification.ChannelName,
             DateTime = notification.DateTime,
             EventType = notification.EventType,
             MessageToSend = notification.MessageToSend,
             ServerId = notification.ServerId,
             UsersToSend = users
           };
  }
}
