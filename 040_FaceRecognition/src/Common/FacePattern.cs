using System;

namespace FaceRecognition.Common
{
	/// <summary>One photo of a person: the picture, the face's place on it (relative to its size) and the face's index (null when no face was found on it).</summary>
	[Serializable]
	[GardalorSerializable]
	public class FacePattern
	{
		public ImageCompressed24Bit Photo { get; set; }

		public double FaceLeft { get; set; }

		public double FaceTop { get; set; }

		public double FaceWidth { get; set; }

		public double FaceHeight { get; set; }

		public FaceCompressedIndex BinaryIndex { get; set; }
	}
}
