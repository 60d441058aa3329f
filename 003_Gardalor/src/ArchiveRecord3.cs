/*
 * Holds one archive record: identifiers for the archive, source, parent, file and token, plus an
 * index, a time span and a length. A record starts with an open span from DateBounds.MinValue to
 * DateBounds.MaxValue, and SetEnd later fills in the length, end time and file id. The copy
 * constructor copies every field, and all of them are value types, so the copy shares nothing with
 * the original.
 */
using System;

public class ArchiveRecord3
{
    public Guid ArchiveId;

    public Guid SourceId;

    public Guid ParentId;

    public long Index;

    public Guid FileId;

    public long Length;

    public Guid Token;

    /// <summary>
    /// Builds a new instance on every read, so a caller can change the result without affecting
    /// anyone else who reads Empty.
    /// </summary>
    public static ArchiveRecord3 Empty
    {
        get
        {
            return new ArchiveRecord3(Guid.Empty, Guid.Empty, Guid.Empty, 0L, DateBounds.MinValue, Guid.Empty, 0L, DateBounds.MaxValue, Guid.Empty);
        }
    }

    public DateTime StartTime = DateBounds.MinValue;

    public DateTime EndTime = DateBounds.MaxValue;

    public ArchiveRecord3 (Guid archiveId, Guid sourceId, Guid parentId, long index, DateTime startTime, Guid fileId, long length, DateTime endTime, Guid token)
    {
        ArchiveId = archiveId;
        SourceId = sourceId;
        ParentId = parentId;
        Index = index;
        StartTime = startTime;
        FileId = fileId;
        Length = length;
        EndTime = endTime;
        Token = token;
    }

    public ArchiveRecord3 (ArchiveRecord3 other)
    {
        ArchiveId = other.ArchiveId;
        SourceId = other.SourceId;
        ParentId = other.ParentId;
        Index = other.Index;
        StartTime = other.StartTime;
        FileId = other.FileId;
        Length = other.Length;
        EndTime = other.EndTime;
        Token = other.Token;
    }

    public ArchiveRecord3 ()
    {
        StartTime = DateBounds.MinValue;
        EndTime = DateBounds.MaxValue;
    }

    public void SetEnd (long length, DateTime endTime, Guid fileId)
    {
        Length = length;
        EndTime = endTime;
        FileId = fileId;
    }
}
