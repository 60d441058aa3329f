using System;

namespace FaceRecognition.Common
{
	[Serializable]
	[GardalorSerializable]
	public class FaceData
	{
	}
}
