/*
 * Operating system choice with implicit values: Windows is 0 and Linux is 1.
 */
namespace FaceRecognition
{
	public enum OSType
	{
		Windows,
		Linux
	}
}
