namespace Gardalor.NewArchive
{
    /// <summary>The folder of a drive the archive keeps its recordings in (the drive's "media" folder).</summary>
    public class StorageDriveInfo
    {
        public StorageDriveInfo(string storagePath)
        {
            StoragePath = storagePath;
        }

        public string StoragePath { get; }
    }
}
