using System;

namespace PeopleCounting.Common
{
    /// <summary>A zone the people counter counts the people inside of.</summary>
    [Serializable]
    [GardalorSerializable]
    public class PeopleCountingZone
    {
        public PeopleCountingZone(Guid id, string name)
        {
            Id = id;
            Name = name;
        }

        public Guid Id { get; }

        public string Name { get; }
    }
}
