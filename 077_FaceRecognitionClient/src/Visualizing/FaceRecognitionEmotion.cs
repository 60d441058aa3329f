namespace FaceRecognition.Client.Visualizing
{
    /// <summary>The recognition engine's emotion codes, as the face events carry them (FaceEmotion's values).</summary>
    internal enum FaceRecognitionEmotion
    {
        Surprise = 1,
        Smile = 2,
        Disgust = 3
    }
}
