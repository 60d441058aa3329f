using System;

namespace FaceRecognition.Server
{
    /// <summary>A group of a face module as the face database keeps it.</summary>
    internal class FaceDatabaseGroup
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        /// <summary>The group's id in the outside system it came from (null: made here).</summary>
        public string ExternalId { get; set; }

        public string ExternalSystemId { get; set; }

        /// <summary>ARGB.</summary>
        public int Color { get; set; }

        /// <summary>Whether its faces raise an alarm (intercept).</summary>
        public bool IsAlarm { get; set; }

        public DateTime LastSyncTimeUtc { get; set; }
    }
}
