using System;
using System.Collections.Generic;
using Gardalor.Analysis;
using Newtonsoft.Json;

namespace Gardalor.Archiving.InteractiveSearch
{
    /// <summary>
    /// The index conditions of a search: the wanted classes and subclasses, the patterns (serialized
    /// indexes of the format FormatId, any format when empty) and whether an object must match all of
    /// them or one. The server deserializes the patterns into DeserializedPatternIndexes.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class IndexatorSearchParams
    {
        [NonSerialized]
        private List<MotionObjectIndex> _deserializedPatternIndexes = new List<MotionObjectIndex>();

        public Guid FormatId { get; set; }

        public List<PossibleClasses> TypeOfObjects { get; set; } = new List<PossibleClasses>();

        public List<int> SubClasses { get; set; } = new List<int>();

        public List<byte[]> PatternIndexes { get; set; } = new List<byte[]>();

        public SearchPatternCondition SearchCondition { get; set; }

        [JsonIgnore]
        public List<MotionObjectIndex> DeserializedPatternIndexes
        {
            get { return _deserializedPatternIndexes ?? (_deserializedPatternIndexes = new List<MotionObjectIndex>()); }
            set { _deserializedPatternIndexes = value; }
        }

        public List<PossibleClasses> GetDesiredClasses()
        {
            return TypeOfObjects;
        }

        public List<int> GetDesiredSubClasses()
        {
            return SubClasses;
        }

        /// <summary>How many patterns an object must match: one of them (OR), else all of them.</summary>
        public int GetSimilarCountToAcceptForIndexator()
        {
            return SearchCondition == SearchPatternCondition.OR ? 1 : Math.Max(1, DeserializedPatternIndexes.Count);
        }
    }
}
