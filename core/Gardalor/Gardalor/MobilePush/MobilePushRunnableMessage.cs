using System;

namespace Gardalor.MobilePush
{
    /// <summary>
    /// A push message on its way, with how far it is to be sent.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class MobilePushRunnableMessage : MobilePushMessage
    {
        public MobilePushSendType SendType { get; set; }
    }
}
