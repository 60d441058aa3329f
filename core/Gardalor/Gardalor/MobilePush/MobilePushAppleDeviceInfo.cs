using System;

namespace Gardalor.MobilePush
{
    [Serializable, GardalorSerializable]
    public class MobilePushAppleDeviceInfo : MobilePushDeviceInfo
    {
        public MobilePushAppleDeviceInfo()
        {
            Os = MobilePushOs.Apple;
        }
    }
}
