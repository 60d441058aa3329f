using System;

namespace FaceRecognition.Common
{
	/// <summary>What the engine found on a photo: the face's place (relative to the photo) and its index, null when no face was found.</summary>
	[Serializable]
	[GardalorSerializable]
	public class FaceData
	{
		public double FaceLeft { get; set; }

		public double FaceTop { get; set; }

		public double FaceWidth { get; set; }

		public double FaceHeight { get; set; }

		public byte[] Index { get; set; }
	}
}
