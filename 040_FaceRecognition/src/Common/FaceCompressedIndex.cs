using System;

namespace FaceRecognition.Common
{
	/// <summary>A face's index (the recognition engine's feature vector) as bytes, with the version of its format.</summary>
	[Serializable]
	[GardalorSerializable]
	public class FaceCompressedIndex
	{
		public FaceCompressedIndex(byte[] bytes, byte version)
		{
			Bytes = bytes;
			Version = version;
		}

		public byte[] Bytes { get; }

		public byte Version { get; }
	}
}
