/*
 * Reads and writes the records and headers of one archive file through a read stream and a write
 * stream that subclasses open and close. Reads are serialized on readLock and writes on writeLock,
 * so one read can run alongside one write, but two reads or two writes cannot overlap.
 * Header.FilePosition is the shared append point: WriteRecord writes there and moves it to where
 * the stream stops, and HasEnoughSpace measures it against the size limit. WritePrefix lays down
 * the start of the file at offset 0, and VerifyFileHeader checks it. The idle-close methods
 * release streams by comparing tick counters with timeouts.
 */
using Gardalor;
using Gardalor.Archiving;
using Gardalor.NewArchive;
using Gardalor.Util;
using System;
using System.Collections.Generic;
using System.IO;

public abstract class ArchiveFileBase
{
    /// <summary>
    /// 1024 × 1024 bytes.
    /// </summary>
    public const long MegabyteSize = 1048576L;
    public const long PercentBase = 100L;
    public const long ZeroOffset = 0L;

    public ArchiveFileHeader Header;
    /// <summary>
    /// Environment.TickCount value that TryCloseFile compares against IdleCloseMs (60 s) before
    /// closing the read stream.
    /// </summary>
    protected volatile int lastReadTick;
    protected const int IdleCloseMs = 60000;
    /// <summary>
    /// Environment.TickCount value that TryCloseStreams compares against CloseTimeoutMs (120 s)
    /// before closing the write stream.
    /// </summary>
    protected volatile int lastAccessTick;
    protected const int CloseTimeoutMs = 120000;
    protected Guid archiveId;
    public volatile bool IsModified;
    protected string filePath;
    protected Stream readStream;
    protected Stream writeStream;
    protected long fileSizeLimit;
    protected volatile bool isClosed;
    protected bool isOpen;
    protected bool isReadOpen;
    /// <summary>
    /// VerifyFileHeader sets this under readLock and WritePrefix clears it under writeLock, so it
    /// is shared across both locks.
    /// </summary>
    [NonSerialized]
    public volatile bool isHeaderVerified;

    /// <summary>
    /// A true result from TryOpenForReading or TryOpenForWriting is taken to mean readStream or
    /// writeStream is usable; callers do their own seeking.
    /// </summary>
    protected abstract bool TryOpenForReading();
    protected abstract bool CloseReadStream();
    protected abstract bool TryOpenForWriting();
    protected abstract bool CloseWriteStream();
    public abstract bool CanRead();
    public abstract bool CanWrite();
    public abstract bool TryLock(bool value);
    public abstract bool Validate();
    public abstract void ResetState();

    public Guid Id => archiveId;

    /// <summary>
    /// readLock serializes use of readStream; writeLock serializes use of writeStream and changes
    /// to Header.FilePosition.
    /// </summary>
    protected object readLock = new object();
    protected List<Guid> knownIds = new List<Guid>(4);
    /// <summary>
    /// Guid.ToByteArray yields 16 bytes, which WritePrefix writes first and VerifyFileHeader
    /// compares against.
    /// </summary>
    protected static Guid ArchiveFormatId = new Guid("DA653E75-AF7E-46db-AE71-40F988FE58A6");
    public static byte[] FormatIdBytes = ArchiveFormatId.ToByteArray();
    protected object writeLock = new object();

    public virtual long FileSizeLimit
    {
        get { return fileSizeLimit; }
        set { fileSizeLimit = value; }
    }

    public ArchiveFileBase(Guid id, string fileName, long maxSize)
    {
        archiveId = id;
        filePath = fileName;
        fileSizeLimit = maxSize;
    }

    /// <summary>
    /// The "N" format gives 32 hex digits with no hyphens, and FileNamePartToGuid parses that form
    /// back.
    /// </summary>
    public static string GuidToFileNamePart(Guid val)
    {
        return val.ToString("N");
    }

    public static Guid FileNamePartToGuid(string str)
    {
        return new Guid(str);
    }

    /// <summary>
    /// The comparison is strict. With a limit of 1000 and a position of 900, a 99-byte write fits,
    /// but a 100-byte write does not, because 100 &gt; 100 is false.
    /// </summary>
    public bool HasEnoughSpace(int sizeToWrite)
    {
        if (fileSizeLimit - Header.FilePosition > sizeToWrite)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Seeks only when the stream is not already at the position, so sequential reads skip the
    /// seek. Returns null on an open failure, an empty read or any exception. An IOException also
    /// closes the read stream, so the next call has to get it back through TryOpenForReading.
    /// </summary>
    public ArchiveRecord ReadRecord(ArchiveIndexRecord indexRecord, long position)
    {
        lock (readLock)
        {
            ArchiveRecord record = new ArchiveRecord(indexRecord);
            try
            {
                if (!TryOpenForReading())
                {
                    Logger.Error("Error when opening an archive file for reading.");
                    return null;
                }

                if (readStream.Position != position)
                {
                    readStream.Position = position;
                }

                // A record counts as read only when ReadFromStream reports a positive count.
                if (record.ReadFromStream(readStream) > 0)
                {
                    return record;
                }
            }
            catch (IOException e)
            {
                Logger.Exception(e, "I / O error when reading archive data from the file.The file will be closed.");
                CloseReadStream();
                return null;
            }
            catch (Exception exp)
            {
                Logger.Exception(exp, "Error reading archive data from an archive file.");
                return null;
            }

            return null;
        }
    }

    /// <summary>
    /// Reads exactly HEADER_SIZE bytes at the given offset; a short read returns null without
    /// logging.
    /// </summary>
    public ArchiveHeader ReadArchiveHeader(long filePosition)
    {
        lock (readLock)
        {
            try
            {
                if (!TryOpenForReading())
                {
                    Logger.Error("Error when opening an archive file for reading.");
                    return null;
                }

                var headerBytes = new byte[ArchiveHeader.HEADER_SIZE];
                if (readStream.Position != filePosition)
                {
                    readStream.Position = filePosition;
                }

                if (readStream.Read(headerBytes, 0, headerBytes.Length) == headerBytes.Length)
                {
                    var header = new ArchiveHeader();
                    // Both an all-zero block and one that ReadFromByteArray rejects are treated as
                    // damaged.
                    if (EqualityHelper.IsBytesEmpty(headerBytes) || !header.ReadFromByteArray(headerBytes, 0))
                    {
                        Logger.Error("Could not read a damaged headline from the disk.");
                        return null;
                    }

                    return header;
                }

                return null;
            }
            catch (IOException e)
            {
                Logger.Exception(e, "I / O error when reading an archive header from the file.The file will be closed.");
                CloseReadStream();
                return null;
            }
            catch (Exception exp)
            {
                Logger.Exception(exp, "");
                return null;
            }
        }
    }

    /// <summary>
    /// pos is captured before writing, so the returned ArchivePos marks the start of the record.
    /// </summary>
    public ArchivePos WriteRecord(ArchiveRecord record)
    {
        lock (writeLock)
        {
            int res = 0;
            var pos = new ArchivePos(archiveId, Header.FilePosition);
            var oldPos = Header.FilePosition;
            try
            {
                if (!TryOpenForWriting())
                {
                    return null;
                }

                if (writeStream.Position != Header.FilePosition)
                {
                    writeStream.Position = Header.FilePosition;
                }

                res = record.WriteToStream(writeStream);
                var timestamp = record.frame.TimeStamp;
            }
            catch (IOException e)
            {
                Logger.Exception(e, "I / O error when recording an archive header from the file.The file will be closed.");
                CloseWriteStream();
                return null;
            }
            catch (Exception exp)
            {
                // Rewinding to oldPos makes the finally block restore the append point, so the
                // next record overwrites the partial one.
                Logger.Exception(exp, "Error when writing archive data into an archive file.");
                res = 0;
                writeStream.Position = oldPos;
            }
            finally
            {
                // Copies the stream position back as the new append point whenever a stream
                // remains. For example, at 4096 a 200-byte record leaves FilePosition at 4296, and
                // the method returns a position of 4096.
                if (writeStream != null)
                {
                    Header.FilePosition = writeStream.Position;
                }
            }

            // Null when WriteToStream reported zero bytes or the write failed.
            if (res > 0)
            {
                return pos;
            }

            return null;
        }
    }

    /// <summary>
    /// Writes at any offset without changing Header.FilePosition. The stream may be left elsewhere,
    /// but WriteRecord seeks back because it compares against FilePosition.
    /// </summary>
    public bool WriteRaw(long filePosition, byte[] buffer)
    {
        lock (writeLock)
        {
            try
            {
                if (!TryOpenForWriting())
                {
                    return false;
                }

                writeStream.Position = filePosition;
                writeStream.Write(buffer, 0, buffer.Length);
                return true;
            }
            catch (IOException e)
            {
                Logger.Exception(e, "I / O error when recording raw archive data from the file.The file will be closed.");
                CloseWriteStream();
                return false;
            }
            catch (Exception exp)
            {
                Logger.Exception(exp, "Error when writing raw data into an archive file.");
                writeStream.Position = Header.FilePosition;
                return false;
            }
        }
    }

    /// <summary>
    /// Clears isHeaderVerified first so that the next VerifyFileHeader reads the file again.
    /// </summary>
    public bool WritePrefix()
    {
        lock (writeLock)
        {
            try
            {
                isHeaderVerified = false;
                if (!TryOpenForWriting())
                {
                    return false;
                }

                // Layout: bytes 0–15 hold the format id, 16–31 the archive id, byte 32 the value
                // 1, and 33–40 DateTime.ToBinary of the current UTC time, 41 bytes in all.
                writeStream.Position = 0;
                writeStream.Write(FormatIdBytes, 0, FormatIdBytes.Length);
                writeStream.Write(archiveId.ToByteArray(), 0, archiveId.ToByteArray().Length);
                var b = new byte[] { 1 };
                writeStream.Write(b, 0, b.Length);
                var now = DateTime.UtcNow;
                var buf = BitConverter.GetBytes(now.ToBinary());
                writeStream.Write(buf, 0, buf.Length);

                return true;
            }
            catch (IOException e)
            {
                Logger.Exception(e, "I / O error when recording a prefix of an archive file.The file will be closed.");
                CloseWriteStream();
                return false;
            }
            catch (Exception exp)
            {
                Logger.Exception(exp, "Error recording the beginning of the title archive file.");
                return false;
            }
            finally
            {
                // The stream is put back at the append point so later record writes are
                // unaffected, whenever a usable stream remains.
                if (writeStream != null && writeStream.CanSeek)
                {
                    writeStream.Position = Header.FilePosition;
                }
            }
        }
    }

    /// <summary>
    /// Checks only the first 16 bytes against FormatIdBytes, not the archive id; a file shorter
    /// than 16 bytes fails.
    /// </summary>
    public bool VerifyFileHeader()
    {
        lock (readLock)
        {
            try
            {
                // A successful check is cached. After that, the file is not read again until
                // WritePrefix clears the flag.
                if (isHeaderVerified)
                {
                    return true;
                }

                if (!TryOpenForReading())
                {
                    Logger.Error("Error when opening an archive file for reading.");
                    return false;
                }

                readStream.Position = 0;
                var checkBuffer = new byte[16];
                var bytesRead = readStream.Read(checkBuffer, 0, 16);
                if (bytesRead != 16 || !EqualityHelper.AreBytesEquals(checkBuffer, FormatIdBytes))
                {
                    return false;
                }
            }
            catch (IOException e)
            {
                Logger.Exception(e, "I / O error when checking the correctness of the file header.The file will be closed.");
                CloseReadStream();
                return false;
            }
            catch (Exception exp)
            {
                Logger.Exception(exp, "Error checking for the correctness of the title archive file.");
                return false;
            }

            isHeaderVerified = true;
            return true;
        }
    }

    /// <summary>
    /// Forces the write stream closed, then the read stream, and logs any exception instead of
    /// throwing.
    /// </summary>
    protected void CloseQuietly()
    {
        try
        {
            TryCloseStreams(true);
            TryCloseFile(true);
        }
        catch (Exception exp)
        {
            Logger.Exception(exp, "Error closing an archive file.");
        }
    }

    /// <summary>
    /// Closes only the write stream. Unless forced, it returns early when less than CloseTimeoutMs
    /// has passed since lastAccessTick, for example 49,000 ms since last use, which is under
    /// 120,000; otherwise DateBounds.TimeoutExpired decides.
    /// </summary>
    public void TryCloseStreams(bool forceCloseFile)
    {
        lock (writeLock)
        {
            if (!forceCloseFile && Environment.TickCount - lastAccessTick < CloseTimeoutMs)
            {
                return;
            }

            if (forceCloseFile || DateBounds.TimeoutExpired(lastAccessTick, CloseTimeoutMs))
            {
                CloseWriteStream();
            }
        }
    }

    /// <summary>
    /// The read-side counterpart of TryCloseStreams: true forces the read stream closed; otherwise
    /// it closes only after IdleCloseMs since lastReadTick. Exceptions are logged, not rethrown.
    /// </summary>
    public void TryCloseFile(bool releaseManagedResources)
    {
        lock (readLock)
        {
            try
            {
                if (!releaseManagedResources)
                {
                    if (Environment.TickCount - lastReadTick < IdleCloseMs)
                    {
                        return;
                    }
                }

                if (releaseManagedResources || DateBounds.TimeoutExpired(lastReadTick, IdleCloseMs))
                {
                    CloseReadStream();
                }

                return;
            }
            catch (Exception exp)
            {
                Logger.Exception(exp, "");
                return;
            }
        }
    }
}
