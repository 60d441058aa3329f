namespace ExternalSystemDataSync.Settings
{
    /// <summary>How the files a synchronization refers to are stored.</summary>
    public class ReferencedFilesSettings
    {
        /// <summary>The image format of the synchronized faces.</summary>
        public enum Format
        {
            Mjpeg
        }
    }
}
