/*
 * Target operating system: Windows is 0 and Linux follows as 1.
 */
namespace PlateRecognition.Settings
{
	public enum OSType
	{
		Windows=0,
		Linux
	}
}
