using System;
using System.Collections.Generic;

namespace FaceRecognition.Server
{
    /// <summary>A person of a face module as the face database keeps it (the photos are its patterns).</summary>
    internal class FaceDatabasePerson
    {
        public Guid Id { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Patronymic { get; set; }

        public string AdditionalInfo { get; set; }

        /// <summary>The person's id in the outside system it came from (null: added here).</summary>
        public string ExternalId { get; set; }

        public string ExternalSystemId { get; set; }

        public DateTime CreationTimeUtc { get; set; }

        public DateTime LastSyncTimeUtc { get; set; }

        public List<Guid> GroupIds { get; set; } = new List<Guid>();
    }
}
