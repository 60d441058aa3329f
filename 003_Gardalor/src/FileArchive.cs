/*
 * Keeps one archive file in a directory on disk, with its header stored beside it in two sidecar
 * files, name.hdr and name.copy.hdr, which are written together so either can stand in for the
 * other. Reading and writing use separate FileStreams that TryOpenForReading and TryOpenForWriting
 * open on demand, track with isReadOpen and isOpen, and release through the matching Close
 * methods. Writing resumes at Header.FilePosition, and TryLock saves the header to both sidecars.
 * TryReadFileHeader inspects any path without an instance and can recover the header from the data
 * file itself.
 */
using System;
using System.IO;

public class FileArchive: ArchiveFileBase
{
    /// <summary>
    /// Shared by every instance. Reads go through a 512-byte buffer, while writes use 512 KB so
    /// appended data reaches the file in larger blocks.
    /// </summary>
    private static int readBufferSize = 512;

    private static FileOptions readFileOptions = FileOptions.SequentialScan;

    private static int writeBufferSize = 512 * 1024;

    private static FileOptions writeFileOptions = FileOptions.SequentialScan;

    private string directory;

    /// <summary>
    /// When true, TryOpenForWriting resizes the file to fileSizeLimit on open, which grows or
    /// shrinks it to match.
    /// </summary>
    private bool preallocate;

    public string Directory
    {
        get
		{
			return directory;
		}
    }

    public override long FileSizeLimit
    {
        get
		{
			return base.FileSizeLimit;
		}

        set
		{
			base.FileSizeLimit = value;
		}
    }

    public FileArchive (Guid id, string fileName, string directory, long fileSizeLimit, bool preallocate): base (id, fileName, fileSizeLimit)
    {
        this.directory = directory;
        this.preallocate = preallocate;
    }

    /// <summary>
    /// Tries name.hdr first and then name.copy.hdr, and returns the FileId of the first one that
    /// deserializes. Otherwise it opens the data file, checks its 32-byte prefix, reads the header
    /// from offset 100 and regenerates both sidecars. Returns false on a prefix mismatch and on any
    /// exception, which is logged.
    /// </summary>
    public static bool TryReadFileHeader (string path, out Guid fileId, out long? fileSize, out Gardalor.Archiving.ArchiveFileHeader header)
    {
        fileId = Guid.Empty;
        fileSize = null;
        header = null;
		try
		{
			if (FileHelper.FileExists (string.Format ("{0}.{1}", path, "hdr")) || FileHelper.FileExists (string.Format ("{0}.{1}", path, "copy.hdr")))
			{
				// fileSize is the length of the data file, not of the sidecar. If the data file is
				// missing, FileInfo.Length throws and the outer catch returns false.
				FileInfo info = new FileInfo (path);
				fileSize = new long? (info.Length);
				byte[] data = FileHelper.ReadAllBytes (string.Format ("{0}.{1}", path, "hdr"));
				// A null result means name.hdr could not be read, so the copy is tried next.
				if (data == null && FileHelper.FileExists (string.Format ("{0}.{1}", path, "copy.hdr")))
				{
					data = FileHelper.ReadAllBytes (string.Format ("{0}.{1}", path, "copy.hdr"));
				}
				if (data != null)
				{
					try
					{
						using (MemoryStream headerStream = new MemoryStream (data))
						{
							header = Serializer.Deserialize<Gardalor.Archiving.ArchiveFileHeader> (headerStream);
						}
					}
					catch (Exception)
					{
						// Retries past the first 100 bytes, the same offset at which the header
						// sits inside the data file. A sidecar of 100 bytes or fewer gets no
						// retry.
						if (data.Length > 100)
						{
							byte[] trimmed = new byte[data.Length - 100];
							Array.Copy (data, 100, trimmed, 0, trimmed.Length);
							try
							{
								using (MemoryStream trimmedStream = new MemoryStream (trimmed))
								{
									header = Serializer.Deserialize<Gardalor.Archiving.ArchiveFileHeader> (trimmedStream);
								}
							}
							catch (Exception)
							{
								header = null;
							}
						}
					}
					// When neither sidecar yields a header, control falls through to reading the
					// data file directly.
					if (header != null)
					{
						fileId = header.FileId;
						return true;
					}
				}
			}
			using (FileStream stream = new FileStream (path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				fileSize = new long? (stream.Length);
				stream.Position = 0L;
				byte[] prefix = new byte[32];
				// The first 16 bytes must equal FormatIdBytes and the next 16 hold the file id. A
				// file shorter than 32 bytes is rejected.
				if (stream.Read (prefix, 0, 32) != 32 || !Gardalor.Util.EqualityHelper.AreBytesEquals (prefix, 0, 16, FormatIdBytes, 0, 16))
				{
					return false;
				}
				byte[] idBytes = new byte[16];
				Buffer.BlockCopy (prefix, 16, idBytes, 0, 16);
				fileId = new Guid (idBytes);
				stream.Position = 100L;
				header = Serializer.Deserialize<Gardalor.Archiving.ArchiveFileHeader> (stream);
				// Rewrites both sidecars from the re-serialized header so later calls can take the
				// sidecar path above.
				MemoryStream buffer = new MemoryStream ();
				Serializer.Serialize (buffer, header);
				FileHelper.WriteAllBytes (string.Format ("{0}.{1}", path, "hdr"), buffer.ToArray ());
				FileHelper.WriteAllBytes (string.Format ("{0}.{1}", path, "copy.hdr"), buffer.ToArray ());
				return true;
			}
		}
		catch (Exception ex)
		{
			Logger.Error (ex, "");
		}
		return false;
    }

    /// <summary>
    /// Only checks that the data file exists; it does not open it.
    /// </summary>
    public override bool CanRead ()
    {
        return File.Exists(Path.Combine(Directory, filePath));
    }

    protected override bool TryOpenForReading ()
    {
        try
        {
            // When the stream is already open, it is kept and only lastReadTick is refreshed.
            if (!isReadOpen)
            {
                if (File.Exists (Path.Combine (Directory, filePath)))
                {
                    // FileShare.ReadWrite lets the file be read while a writer still holds it
                    // open.
                    readStream = new FileStream (Path.Combine (Directory, filePath), FileMode.Open, FileAccess.Read, FileShare.ReadWrite, readBufferSize, readFileOptions);
                    if (readStream == null)
                    {
                        Logger.Error ("Error when opening an archive file for reading.");
                        return false;
                    }
                }
                else 
                {
                    Logger.Error ("Error when Opening An Archive File for Reading.(Archival file does not exist.)");
                    return false;
                }
                isReadOpen = true;
            }
            lastReadTick = Environment.TickCount;
            return true;
        }
        catch (IOException ioEx)
        {
            Logger.Error (ioEx, "I / O error when opening an archive file for reading.The file will be closed.");
            // Closing resets isReadOpen and disposes any stream, so the next call reopens from
            // scratch.
            CloseReadStream ();
            return false;
        }
        catch (Exception ex)
        {
            Logger.Error (ex, "Error when opening an archive file for reading.");
            return false;
        }
    }

    protected override bool CloseReadStream ()
    {
        try
        {
            if (isReadOpen)
            {
                // The flag is cleared before Dispose, so the instance counts as closed even if
                // Dispose throws, and the next open creates a new stream.
                isReadOpen = false;
                if (readStream != null)
                {
                    readStream.Dispose ();
                    readStream = null;
                }
            }
            return true;
        }
        catch (Exception ex)
        {
            Logger.Error (ex, "Error when closing an archive file for reading.");
            return false;
        }
    }

    /// <summary>
    /// Opens the writer, cuts the file at the current position and moves to the new end, so any
    /// bytes beyond it are dropped and Header.FilePosition equals the file length. Example: after a
    /// first open with preallocation to 100 MB and Header.FilePosition at 40 MB, the stream sits at
    /// 40 MB and the file is truncated to 40 MB.
    /// </summary>
    public override bool CanWrite ()
    {
        lock (writeLock)
        {
            try
            {
                if (TryOpenForWriting ())
                {
                    if (writeStream.Position >= 0L)
                    {
                        writeStream.SetLength (writeStream.Position);
                    }
                    if (writeStream != null)
                    {
                        writeStream.Position = writeStream.Length;
                        Header.FilePosition = writeStream.Position;
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Error (ex, "");
            }
            return false;
        }
    }

    /// <summary>
    /// Creates Directory if it is missing, opens or creates the data file, and seeks to
    /// Header.FilePosition so writing resumes where the header says the data ends.
    /// </summary>
    protected override bool TryOpenForWriting ()
    {
        try
        {
            if (!isOpen)
            {
                if (!System.IO.Directory.Exists (Directory))
                {
                    try
                    {
                        if (System.IO.Directory.CreateDirectory (Directory) == null)
                        {
                            Logger.Error ("Error when opening an archive file for recording: Failed to create a directory " + Directory);
                            return false;
                        }
                    }
                    catch (Exception)
                    {
                        Logger.Error ("Error when opening an archive file for recording: Failed to create a directory " + Directory);
                        return false;
                    }
                }
                writeStream = new FileStream (Path.Combine (Directory, filePath), FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite, writeBufferSize, writeFileOptions);
                if (writeStream == null)
                {
                    Logger.Error ("Error when opening an archive file for recording.");
                    return false;
                }
                // SetLength also shrinks a file that is longer than fileSizeLimit.
                if (preallocate && writeStream.Length != fileSizeLimit)
                {
                    writeStream.SetLength (fileSizeLimit);
                }
                // A fresh stream starts at position 0, so without this seek new data would
                // overwrite the start of the file.
                if (writeStream.Position != Header.FilePosition)
                {
                    writeStream.Position = Header.FilePosition;
                }
                isOpen = true;
            }
            lastAccessTick = Environment.TickCount;
            return true;
        }
        catch (IOException ioEx)
        {
            Logger.Error (ioEx, "I / O error when opening an archive file for recording.The file will be closed.");
            CloseWriteStream ();
            return false;
        }
        catch (Exception ex)
        {
            Logger.Error (ex, "Error when opening an archive file for recording.");
            return false;
        }
    }

    protected override bool CloseWriteStream ()
    {
        try
        {
            if (isOpen)
            {
                isOpen = false;
                if (writeStream != null)
                {
                    writeStream.Dispose ();
                    writeStream = null;
                }
            }
            return true;
        }
        catch (Exception ex)
        {
            Logger.Error (ex, "Error closing an archive file for recording.");
            return false;
        }
    }

    /// <summary>
    /// Deletes both sidecars and the data file in one guarded block, so a failure skips the deletes
    /// still left in that block and is logged. The db3 and db3-journal files are removed in a
    /// separate block whose errors are ignored.
    /// </summary>
    public override void ResetState ()
    {
        CloseQuietly ();
        try
        {
            if (File.Exists (Path.Combine (directory, string.Format ("{0}.{1}", filePath, "hdr"))))
            {
                File.Delete (Path.Combine (directory, string.Format ("{0}.{1}", filePath, "hdr")));
            }
            if (File.Exists (Path.Combine (directory, string.Format ("{0}.{1}", filePath, "copy.hdr"))))
            {
                File.Delete (Path.Combine (directory, string.Format ("{0}.{1}", filePath, "copy.hdr")));
            }
            if (File.Exists (Path.Combine (directory, filePath)))
            {
                File.Delete (Path.Combine (directory, filePath));
            }
        }
        catch (Exception ex)
        {
            Logger.Error (ex, "Error deleting an archive file.");
        }
        try
        {
            if (File.Exists (Path.Combine (directory, string.Format ("{0}.{1}", filePath, "db3"))))
            {
                File.Delete (Path.Combine (directory, string.Format ("{0}.{1}", filePath, "db3")));
            }
            if (File.Exists (Path.Combine (directory, string.Format ("{0}.{1}", filePath, "db3-journal"))))
            {
                File.Delete (Path.Combine (directory, string.Format ("{0}.{1}", filePath, "db3-journal")));
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Loads Header from name.hdr, or from name.copy.hdr when the first read returns null, and
    /// returns true only if deserialization yields a header. Unlike TryReadFileHeader, it never
    /// retries past a 100-byte offset and never reads the data file.
    /// </summary>
    public override bool Validate ()
    {
        lock (writeLock)
        {
            try
            {
                byte[] data = FileHelper.ReadAllBytes (Path.Combine (Directory, string.Format ("{0}.{1}", filePath, "hdr")));
                if (data == null)
                {
                    try
                    {
                        data = FileHelper.ReadAllBytes (Path.Combine (Directory, string.Format ("{0}.{1}", filePath, "copy.hdr")));
                    }
                    catch (IOException ioEx)
                    {
                        Logger.Error (ioEx, "I / O error when reading an archive file header.The file will be closed.");
                    }
                    catch (Exception ex)
                    {
                        Logger.Error (ex, "Error reading the title of the archive file.");
                    }
                }
                if (data != null)
                {
                    MemoryStream stream = new MemoryStream (data);
                    Header = Serializer.Deserialize<Gardalor.Archiving.ArchiveFileHeader> (stream);
                    if (Header == null)
                    {
                        return false;
                    }
                    return true;
                }
            }
            catch (IOException ioEx)
            {
                Logger.Error (ioEx, "I / O error when reading an archive file header.The file will be closed.");
            }
            catch (Exception ex)
            {
                Logger.Error (ex, "Error reading the title of the archive file.");
            }
            return false;
        }
    }

    /// <summary>
    /// Saves Header to both sidecars, name.hdr first. If the first write fails, the copy is left
    /// untouched and still holds the earlier header. Changed is cleared before serializing and set
    /// again only when a non-I/O exception is caught.
    /// </summary>
    public override bool TryLock (bool force)
    {
        lock (writeLock)
        {
            try
            {
                // The header must be verified again once it has been rewritten.
                isHeaderVerified = false;
                Header.Changed = false;
                MemoryStream stream = new MemoryStream ();
                Serializer.Serialize (stream, Header);
                if (!FileHelper.WriteAllBytes (Path.Combine (Directory, string.Format ("{0}.{1}", filePath, "hdr")), stream.ToArray ()))
                {
                    return false;
                }
                if (!FileHelper.WriteAllBytes (Path.Combine (Directory, string.Format ("{0}.{1}", filePath, "copy.hdr")), stream.ToArray ()))
                {
                    return false;
                }
				return true;
            }
            catch (IOException ioEx)
            {
                Logger.Error (ioEx, "I / O error when writing a file header.The file will be closed.");
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error recording an archive file header.");
                Header.Changed = true;
            }
            return false;
        }
    }
}
