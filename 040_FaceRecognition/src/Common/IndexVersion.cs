
/*
 * Two index version markers with implicit values: Before33 is 0 and Since34 is 1.
 */
namespace FaceRecognition.Common
{
	public enum IndexVersion
	{
		Before33,
		Since34
	}
}
