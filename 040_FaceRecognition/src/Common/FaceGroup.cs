using System;

namespace FaceRecognition.Common
{
	/// <summary>
	/// A group of the face database: its name, colour (ARGB) and whether its faces raise an alarm; an
	/// outside system's groups keep that system's id. Two groups are the same group when their ids are.
	/// </summary>
	[Serializable]
	[GardalorSerializable]
	public class FaceGroup
	{
		public FaceGroup(Guid id, string externalId, string name, int color, bool isAlarm, string externalSysId)
		{
			Id = id;
			ExternalId = externalId;
			Name = name;
			Color = color;
			IsAlarm = isAlarm;
			ExternalSysId = externalSysId;
		}

		public Guid Id { get; set; }

		public string ExternalId { get; set; }

		public string Name { get; set; }

		public int Color { get; set; }

		public bool IsAlarm { get; set; }

		public string ExternalSysId { get; set; }

		public override bool Equals(object obj)
		{
			return obj is FaceGroup other && other.Id == Id;
		}

		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}
	}
}
