namespace FaceRecognition.Client.Common
{
    /// <summary>The user's state of a face database window, kept by the face context.</summary>
    internal class UserDatabaseSettings
    {
    }
}
