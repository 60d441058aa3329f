/// <summary>
/// Opens a RecordReader for the folder that an ArchiveFolderKey names.
/// </summary>
internal interface IRecordReaderProvider
{
    RecordReader OpenReader(ArchiveFolderKey key);
}
