using System;

namespace FaceRecognition.Settings
{
	/// <summary>
	/// A face channel's recognition settings at their defaults: faces below the default similarity
	/// are unknown, covered faces are recognized, turned faces are not, and no database id is set.
	/// </summary>
	[Serializable]
	[GardalorSerializable]
	public class ChannelSettings : IFaceRecognitionChannelSettings
	{
		public float UnknownFaceThreshold => Constants.DEFAULT_UNKNOWN_FACE_THRESHOLD;

		public bool RecognizeCoveredFaces => true;

		public bool RecognizeRotatedFaces => false;

		public string DbId => string.Empty;
	}
}
