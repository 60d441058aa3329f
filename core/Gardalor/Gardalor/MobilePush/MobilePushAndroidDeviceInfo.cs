using System;

namespace Gardalor.MobilePush
{
    [Serializable, GardalorSerializable]
    public class MobilePushAndroidDeviceInfo : MobilePushDeviceInfo
    {
        public MobilePushAndroidDeviceInfo()
        {
            Os = MobilePushOs.Android;
        }
    }
}
