namespace FaceRecognition.Server.Engine
{
	public interface IFaceIndex
	{
	}
}
