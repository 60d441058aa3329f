/*
 * Holds a serializable car group record: an id, a display name, an int color and two flags, plus
 * external ids and a modification time kept in optional fields. Every constructor chains into the
 * seven-argument one. Equality uses only Id, and Like compares names loosely.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace PlateRecognition.Common
{
    [GardalorSerializable]
    [Serializable]
    public class CarGroup : IEquatable<CarGroup>
    {
        /// <summary>
        /// OptionalField lets serialized data that lacks this field still deserialize. The field is
        /// then null, and the ExternalSysId getter turns that into an empty string.
        /// </summary>
        [OptionalField]
        private string _externalSysId;

        [OptionalField]
        private string _externalId;

        /// <summary>
        /// No constructor sets this field, so it stays default(DateTime) until it is assigned or
        /// deserialized.
        /// </summary>
        [OptionalField]
        private DateTime _modificationTimeUtc;

        /// <summary>
        /// Builds a group with a Guid.Empty id, empty strings for the name and both external ids,
        /// color 0 and both flags false.
        /// </summary>
        public CarGroup() :
            this(Guid.Empty, string.Empty, string.Empty, string.Empty, 0, false, false)
        {
        }

        public CarGroup(Guid id, string name, int color) :
            this(id, string.Empty, string.Empty, name, color, false, false)
        {
        }

        public CarGroup(Guid id, string name, int color, bool intercept) :
            this(id, string.Empty, string.Empty, name, color, intercept, false)
        {
        }

        public CarGroup(Guid id, string name, int color, bool intercept, bool openBarrier) :
            this(id, string.Empty, string.Empty, name, color, intercept, openBarrier)
        {
        }

        /// <summary>
        /// Note the parameter order: externalId comes before externalSysId. The shorter overloads
        /// pass empty strings for both and false for any flag they do not take.
        /// </summary>
        public CarGroup(Guid id, string externalId, string externalSysId, string name, int color, bool intercept, bool openBarrier)
        {
            Id = id;
            Name = name;
            Color = color;
            Intercept = intercept;
            OpenBarrier = openBarrier;
            ExternalId = externalId;
            ExternalSysId = externalSysId;
        }

        public Guid Id { get; set; }

        public string Name { get; set; }

        public int Color { get; set; }

        public bool Intercept { get; set; }

        public bool OpenBarrier { get; set; }

        public string ExternalSysId
        {
            get => _externalSysId ?? string.Empty;
            set => _externalSysId = value;
        }

        public string ExternalId
        {
            get => _externalId ?? string.Empty;
            set => _externalId = value;
        }

        public DateTime ModificationTimeUtc
        {
            get => _modificationTimeUtc;
            set => _modificationTimeUtc = value;
        }

        /// <summary>
        /// Two groups are equal when their Ids match, even if their names, colors or flags differ.
        /// A null argument is never equal.
        /// </summary>
        public bool Equals(CarGroup other)
        {
            return other != null && Id == other.Id;
        }

        /// <summary>
        /// Returns false if either name is null or empty. Otherwise both names lose all whitespace
        /// and are upper-cased with the invariant culture before being compared character by
        /// character, so "ab 12" is like "AB12".
        /// </summary>
        public bool Like(string name)
        {
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(Name))
                return false;
            var leftSideWithoutSpaces = name.Where(c => !char.IsWhiteSpace(c)).Select(char.ToUpperInvariant);
            var rightSideWithoutSpaces = Name.Where(c => !char.IsWhiteSpace(c)).Select(char.ToUpperInvariant);
            return leftSideWithoutSpaces.SequenceEqual(rightSideWithoutSpaces);
        }
    }
}
