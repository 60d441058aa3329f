using System;

namespace Gardalor.ClientServer
{
    /// <summary>Which revision of the config a storage holds and when it was saved.</summary>
    [Serializable, GardalorSerializable]
    public class CommonConfigInfo
    {
        public CommonConfigInfo(Guid revId, DateTime timeStamp)
        {
            RevId = revId;
            TimeStamp = timeStamp;
        }

        public Guid RevId { get; }

        public DateTime TimeStamp { get; }
    }
}
