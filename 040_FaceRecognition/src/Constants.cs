namespace FaceRecognition
{
	/// <summary>
	/// Defaults of the face channel settings: the similarity (percent, 70 to 99 in the settings dialog)
	/// below which a face counts as unknown, and the trajectory length (frames, 1 to 5) a face needs
	/// before it is analysed.
	/// </summary>
	public static class Constants
	{
		public const float DEFAULT_UNKNOWN_FACE_THRESHOLD = 80f;

		public const int DEFAULT_MIN_TRAJ_LEN = 3;
	}
}
