using System.Collections.Generic;
using System.Linq;

namespace Gardalor.MobilePush
{
    /// <summary>
    /// Delivers push messages to the devices registered on this server: each device gets, in one
    /// push, every message that goes to its user.
    /// </summary>
    public class MobilePushSender : IService
    {
        private readonly IMobilePushDeviceService _mobilePushDeviceService;
        private readonly IServerRegistry _serverRegistry;
        private readonly IIdentityProvider _identityProvider;

        public MobilePushSender(IMobilePushDeviceService mobilePushDeviceService, IServerRegistry serverRegistry, IIdentityProvider identityProvider)
        {
            _mobilePushDeviceService = mobilePushDeviceService;
            _serverRegistry = serverRegistry;
            _identityProvider = identityProvider;
        }

        public void SendCollapseMessage(List<MobilePushRunnableMessage> messages)
        {
            var transport = new PushTransport();
            string serverId = _serverRegistry.GetLocalServerId().ToString();
            string identity = _identityProvider.GetIdentity();
            foreach (MobilePushDeviceInfo device in _mobilePushDeviceService.Devices)
            {
                List<MobilePushMessage> deviceMessages = messages
                    .Where(message => message.UsersToSend.Exists(user => user.Name == device.UserName))
                    .Cast<MobilePushMessage>()
                    .ToList();
                if (deviceMessages.Count > 0)
                {
                    transport.SendPushMessagesForDevice(device, deviceMessages, serverId, identity);
                }
            }
        }
    }
}
