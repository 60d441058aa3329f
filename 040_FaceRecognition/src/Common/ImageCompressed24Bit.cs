using System;

namespace FaceRecognition.Common
{
	/// <summary>A 24-bit picture kept compressed (JPEG).</summary>
	[Serializable]
	[GardalorSerializable]
	public class ImageCompressed24Bit
	{
		public byte[] Data { get; set; }
	}
}
