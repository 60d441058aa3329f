using System;

namespace Gardalor.Archiving
{
    /// <summary>
    /// A channel as the archive knows it: its id and name.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class RawChannelInfo
    {
        public RawChannelInfo(Guid id, string name)
        {
            Id = id;
            Name = name;
        }

        public Guid Id { get; }

        public string Name { get; }
    }
}
