using System;

namespace Gardalor.Archiving
{
    /// <summary>A category that users mark archive moments with.</summary>
    [Serializable, GardalorSerializable]
    public class ArchiveMarkCategory
    {
        public Guid Id { get; set; }

        public string Name { get; set; }
    }
}
