using System;

namespace Gardalor.Config.ConfigHash
{
    /// <summary>The hash of the config a user gets from a server, and the revision it was made of.</summary>
    [Serializable, GardalorSerializable]
    public class SingleUserConfigHash
    {
        public SingleUserConfigHash(Guid revId, string hash)
        {
            RevId = revId;
            Hash = hash;
        }

        public Guid RevId { get; }

        public string Hash { get; }
    }
}
