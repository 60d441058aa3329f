using System;

namespace Gardalor.Analysis
{
    /// <summary>
    /// An object's index in a format of its own (FormatId): serialized into the archive with the object,
    /// and matched against the patterns of a search.
    /// </summary>
    [Serializable, GardalorSerializable]
    public abstract class MotionObjectIndex
    {
        public abstract Guid FormatId { get; }

        /// <summary>How many of the search's patterns the object matches; -1 when the search is for another format.</summary>
        public abstract int CountPatternMatches(object searchSettings, out float avgDist);

        public abstract PossibleClasses GetObjectClass();

        public abstract int GetObjectSubClass();

        protected abstract bool DeserializeRoutine(byte[] indexData);

        protected abstract byte[] SerializeRoutine();

        public byte[] Serialize()
        {
            return SerializeRoutine();
        }

        /// <summary>Reads the index from its serialized form; false when the data can't be read.</summary>
        public bool Deserialize(byte[] indexData)
        {
            return DeserializeRoutine(indexData);
        }
    }
}
