using System;
using System.Collections.Generic;

namespace FaceRecognition.Common
{
	/// <summary>
	/// A person of the face database: the name, a note, the groups and when the record was made (UTC).
	/// The photos and their indices travel beside it (FacePatterns).
	/// </summary>
	[Serializable]
	[GardalorSerializable]
	public class FaceRecord
	{
		public Guid Id { get; set; }

		public string LastName { get; set; } = string.Empty;

		public string FirstName { get; set; } = string.Empty;

		public string Patronymic { get; set; } = string.Empty;

		public string AdditionalInfo { get; set; } = string.Empty;

		public DateTime CreationTimeUtc { get; set; } = DateTime.UtcNow;

		public List<FaceGroup> Groups { get; set; } = new List<FaceGroup>();
	}
}
