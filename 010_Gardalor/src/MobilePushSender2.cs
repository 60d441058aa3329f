/*
 * Delivers mobile push messages to registered devices on this server and forwards group messages
 * to every other known server. Each device gets only the messages naming its user, and only when
 * the registry knows that user and multi-server mode is on. The shared message objects are changed
 * in place: their initiator names are set to the device's user name for the send and restored
 * afterwards.
 */
using Gardalor;
using Gardalor.ActiveDirectory;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.MobilePush;
using System.Collections.Generic;
using System.Linq;

public class MobilePushSender2 : IService, IMobilePushSender
{
  private readonly IMobilePushDeviceService mobilePushDeviceService;
  private readonly IServerRegistry serverRegistry;
  private readonly IIdentityProvider identityProvider;

  public MobilePushSender2(IMobilePushDeviceService deviceService, IServerRegistry registry, IIdentityProvider provider)
  {
    mobilePushDeviceService = deviceService;
    serverRegistry = registry;
    identityProvider = provider;
  }

  public void SendMessages(IEnumerable<MobilePushRunnableMessage> messages)
  {
    var forAllMessages = new List<MobilePushMessage>();
    var forGroupMessages = new List<MobilePushRunnableMessage>();
    foreach (var message in messages)
    {
      // Group messages land in both lists, so local devices get them as well as other servers;
      // messages of any other send type are dropped.
      if (message.SendType == MobilePushSendType.ForAll)
      {
        forAllMessages.Add(message);
      }
      else if (message.SendType == MobilePushSendType.ForGroup)
      {
        forAllMessages.Add(message);
        forGroupMessages.Add(message);
      }
    }
    foreach (var device in mobilePushDeviceService.Devices)
    {
      DispatchDevice(device, forAllMessages);
    }
    SendMessagesToOtherServers(forGroupMessages);
  }

  private void DispatchDevice(MobilePushDeviceInfo deviceInfo, List<MobilePushMessage> forAllMessages)
  {
    // A lazy filter that is re-run by Any, by the rename loop and by the transport call.
    var deviceMessages = GetMessagesForDevice(deviceInfo, forAllMessages);
    if (!deviceMessages.Any())
    {
      return;
    }
    if (!forAllMessages.Exists(message => message.UsersToSend.Exists(devUser => AreUserNamesSimilar(devUser, deviceInfo))))
    {
      return;
    }
    if (!serverRegistry.HasServer(deviceInfo.UserName))
    {
      return;
    }
    if (!serverRegistry.IsMultiServerEnabled())
    {
      return;
    }
    // Names are saved by index for every message, so the loop below restores the whole list; e.g.
    // initiators A and B where only the second names user u read A and u during the send, then A
    // and B again.
    var previousNames = forAllMessages.Select(message => message.InitiatorName).ToList();
    foreach (var message in deviceMessages)
    {
      // Messages for this device carry its user name while they are sent; the previous names are
      // put back afterwards.
      message.InitiatorName = deviceInfo.UserName;
    }
    var handler = new PushTransport();
    string identity = identityProvider.GetIdentity();
    // The local server id is passed as a string together with the identity from the provider.
    handler.SendPushMessagesForDevice(deviceInfo, deviceMessages, serverRegistry.GetLocalServerId().ToString(), identity);
    for (var i = 0; i < forAllMessages.Count; i++)
    {
      forAllMessages[i].InitiatorName = previousNames[i];
    }
  }

  private void SendMessagesToOtherServers(IEnumerable<MobilePushRunnableMessage> sendingMessages)
  {
      var currentServerUuid = serverRegistry.GetLocalServerId();
      var serversGuids = serverRegistry.GetServerIds();

      foreach (var serverId in serversGuids)
      {
        if (serverId == currentServerUuid)
        {
          continue;
        }
        var server = serverRegistry.GetServerUrls(serverId);
        var authInfo = new AuthInfo { UserName = serverRegistry.GetLocalHostName(), Password = serverRegistry.GetPublicAddress() };
        // A sequence that is not already an array is copied to one on every loop pass, and ToArray
        // copies it again for the request.
        var arrSendingMessages = sendingMessages as MobilePushRunnableMessage[] ?? sendingMessages.ToArray();

        CommandDispatcher.SendRequest(new MobilePushRequest(server, serverId, authInfo, arrSendingMessages.ToArray()));
      }
  }

  private bool AreUserNamesSimilar(User user, MobilePushDeviceInfo deviceInfo)
  {
    var adUser = user as ActiveDirectoryUser;
    if (adUser != null)
    {
      // Active Directory users match on their full user name and others on Name; both are exact,
      // case-sensitive string comparisons.
      return adUser.FullUserName == deviceInfo.UserName;
    }
    return user.Name == deviceInfo.UserName;
  }

  private IEnumerable<MobilePushMessage> GetMessagesForDevice(MobilePushDeviceInfo deviceInfo, IEnumerable<MobilePushMessage> messages)
  {
    foreach (var message in messages)
    {
      if (message.UsersToSend.Exists(devUser => AreUserNamesSimilar(devUser, deviceInfo)))
      {
        yield return message;
      }
    }
  }
}
