/*
 * Gender codes with fixed values Unknown 0, Female 1 and Male 2, each tagged with a description
 * key.
 */
using System.ComponentModel;

namespace FaceRecognition.Common
{
	public enum FaceGender
	{
		[Description("FaceRecognitionPlugin.Reports.UnknownGender")]
		Unknown		= 0,
		[Description("FaceRecognitionPlugin.Reports.Female")]
		Female		= 1,
		[Description("FaceRecognitionPlugin.Reports.Male")]
		Male		= 2
	}
}
