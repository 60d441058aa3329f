using System;

namespace Gardalor.MobilePush
{
    /// <summary>
    /// A mobile device that gets push messages: the user signed in on it and its push token.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class MobilePushDeviceInfo
    {
        public string UserName { get; set; }

        public string Token { get; set; }

        public MobilePushOs Os { get; set; }
    }
}
