/*
 * Read-only channel settings: unknown-face threshold, covered and rotated face flags, and a
 * database id.
 */
namespace FaceRecognition.Settings
{
	public interface IFaceRecognitionChannelSettings
	{
		float UnknownFaceThreshold { get; }
		bool RecognizeCoveredFaces { get; }
		bool RecognizeRotatedFaces { get; }
		string DbId { get; }
	}
}
