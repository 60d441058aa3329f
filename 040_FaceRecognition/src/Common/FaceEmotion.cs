/*
 * Emotion codes with fixed values 0 to 3; Happiness carries the positive-emotion description key
 * and Sadness the negative one.
 */
using System.ComponentModel;

namespace FaceRecognition.Common
{
	public enum FaceEmotion
	{
		[Description("FaceRecognitionPlugin.Reports.UnknownEmotion")]
		Unknown = 0,
		[Description("FaceRecognitionPlugin.Reports.NeutralEmotion")]
		Neutral = 1,
		[Description("FaceRecognitionPlugin.Reports.PositiveEmotion")]
		Happiness = 2,
		[Description("FaceRecognitionPlugin.Reports.NegativeEmotion")]
		Sadness = 3
	}
}
