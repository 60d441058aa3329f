/*
 * Motion-detector expert modes, marked with both serializable attributes and pinned to explicit
 * codes 0 to 2.
 */
namespace ConfigStorage.Rest.Configure.Objects.Channels
{
	[global::System.Serializable]
	[global::GardalorSerializable]
	internal enum RestMotionDetectorExpertMode
	{
		DetectWithOptimizedRate = 0,
		DetectWithOptimizedRateAndOnlyIFrames = 1,
		DetectWithCustomDetectionFrameRate = 2
	}
}
