/*
 * Index of ArchiveRecordInfo entries, added per folder key and found by channel or key. It also
 * gives record readers per channel and holds a record cursor that can be read and set.
 */
using System.Collections.Generic;

internal interface IRecordIndex
{
    void AddRecord(ArchiveFolderKey key, ArchiveRecordInfo record);
    bool TryFindRecord(ArchiveChannel channel, out ArchiveRecordInfo record);
    bool TryFindRecord(ArchiveFolderKey key, out ArchiveRecordInfo record);
    List<RecordReader> GetRecordsFor(ArchiveChannel channel);
    RecordCursor GetRecordCursor();
    void SetRecordCursor(RecordCursor cursor);
}
