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

        [Newtonsoft.Json.JsonConstructor]
        public CommonConfigInfo(Guid revId, Guid prevRevId, DateTime timeStamp)
            : this(revId, timeStamp)
        {
            PrevRevId = prevRevId;
        }

        public Guid RevId { get; }

        /// <summary>The revision the held one was made from.</summary>
        public Guid PrevRevId { get; }

        public DateTime TimeStamp { get; }
    }
}
