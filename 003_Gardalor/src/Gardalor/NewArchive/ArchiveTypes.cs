namespace Gardalor.NewArchive
{
    /// <summary>
    /// Which archive a recording belongs to; its number is the recording's folder name under the
    /// channel's folder. Default is the main archive; Last stands for the newest archive, whatever its type.
    /// </summary>
    public enum ArchiveTypes
    {
        Main = 0,
        Reserve = 1,
        SdCard = 2,
        Duplicate = 3,
        Migrator = 4,
        Last = 5,
        Default = Main,
    }
}
