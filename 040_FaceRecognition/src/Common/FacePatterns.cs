using System;
using System.Collections.Generic;

namespace FaceRecognition.Common
{
	/// <summary>The photos of one person, in their order.</summary>
	[Serializable]
	[GardalorSerializable]
	public class FacePatterns
	{
		public List<FacePattern> Array { get; set; } = new List<FacePattern>();
	}
}
