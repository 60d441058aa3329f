/*
 * Maps archive recordings, per-recording indexes and per-folder indexes to files under one storage
 * drive path. It opens read and write streams, deletes files and folders, and enumerates the
 * on-disk hierarchy of channel, archive type, media type/version, folder and file. Every path
 * comes from StoragePathBuilder combined with StorageDriveInfo.StoragePath, so the listing methods
 * rebuild the same segments those builders produce. The read-only flag is fixed at construction:
 * write-stream methods throw ArchiveInternalException, delete methods return false, and reads and
 * listings still work. Many I/O failures are logged at info level and turned into false, an empty
 * list or a sentinel value instead of an exception.
 */
using Gardalor.NewArchive;
using System;
using System.Collections.Generic;
using System.Globalization;

internal class ArchiveFileStorage : FileFilter
{
	private readonly StorageDriveInfo _storageDriveInfo;

	private readonly ExternalArchiveOccupiedSpace _externalArchiveOccupiedSpace;

	private readonly bool _isReadonly;

	private readonly ArchiveDriveService _archiveDriveService;

	/// <summary>
	/// Passed unchanged to StorageDriveHddStreamUtils.GetStreamToWrite as its retry count for
	/// opening write streams; read streams do not use it.
	/// </summary>
	private readonly int _retryForFileAccessCount;

	public StorageDriveInfo StorageDriveInfo
	{
		get
		{
			return _storageDriveInfo;
		}
	}

	public ExternalArchiveOccupiedSpace ExternalArchiveOccupiedSpace
	{
		get
		{
			return _externalArchiveOccupiedSpace;
		}
	}

	public bool IsReadonly
	{
		get
		{
			return _isReadonly;
		}
	}

	/// <summary>
	/// Only the drive info and the occupied-space object are null-checked; archiveDriveService is
	/// stored as given and is used only by TryGetFreeDiscSpace.
	/// </summary>
	public ArchiveFileStorage(StorageDriveInfo storageDriveInfo, ExternalArchiveOccupiedSpace externalArchiveOccupiedSpace, ArchiveDriveService archiveDriveService, int retryForFileAccessCount, bool isReadonly = false)
	{
		if (storageDriveInfo == null)
		{
			throw new ArgumentNullException("storageDriveInfo");
		}
		if (externalArchiveOccupiedSpace == null)
		{
			throw new ArgumentNullException("externalArchiveOccupiedSpace");
		}
		_storageDriveInfo = storageDriveInfo;
		_externalArchiveOccupiedSpace = externalArchiveOccupiedSpace;
		_archiveDriveService = archiveDriveService;
		_isReadonly = isReadonly;
		_retryForFileAccessCount = retryForFileAccessCount;
	}

	/// <summary>
	/// Any exception while building the path or reading the timestamp yields DateTime.MinValue, so
	/// callers have to treat MinValue as unknown rather than as a real creation time.
	/// </summary>
	public DateTime GetFileCreationDateTimeUtc(ArchiveItem item)
	{
		try
		{
			System.IO.FileInfo fileInfo = new System.IO.FileInfo(StoragePathBuilder.GetFullName(item, _storageDriveInfo.StoragePath));
			return fileInfo.CreationTimeUtc;
		}
		catch (Exception)
		{
			return DateTime.MinValue;
		}
	}

	/// <summary>
	/// Unlike GetFileCreationDateTimeUtc, this has no try/catch, so path or I/O exceptions reach
	/// the caller.
	/// </summary>
	public override DateTime GetFileWriteTime(ArchiveItem item) => System.IO.File.GetLastWriteTimeUtc(StoragePathBuilder.GetFullName(item, _storageDriveInfo.StoragePath));

	/// <summary>
	/// The FileFilter overrides delegate to the public methods of this class, so the read-only
	/// checks and path rules below apply to them too.
	/// </summary>
	public override ArchiveReader2 OpenReader(ArchiveItem item) => GetReadOnlyStreamToRead(item);

	public override IArchiveStream OpenStream(ArchiveItem item, long size, bool append) => GetStreamToWrite(item, size, append);

	public override bool TryDeleteRecording(ArchiveItem item, out bool deleted) => TryDeleteFile(item, out deleted);

	public ArchiveReader2 GetReadOnlyStreamToRead(ArchiveItem item)
	{
		// Reads are never blocked by the read-only flag; every read stream in this class is opened
		// with the same 4096 argument.
		return StorageDriveHddStreamUtils.GetReadOnlyStreamToRead(StoragePathBuilder.GetFullName(item, _storageDriveInfo.StoragePath), 4096);
	}

	public ArchiveReader2 GetReadOnlyStreamToRead(ArchiveIndexKey indexKey)
	{
		return StorageDriveHddStreamUtils.GetReadOnlyStreamToRead(StoragePathBuilder.GetFullName(indexKey, _storageDriveInfo.StoragePath), 4096);
	}

	public IArchiveStream GetStreamToWrite(ArchiveItem item, long size, bool append)
	{
		// The tracer brackets only the path build; the read-only check comes after the path is
		// built so the exception message can include it.
		PerformanceTracer tracer = new PerformanceTracer(1500);
		tracer.SetCustomDescription("");
		string fullName = StoragePathBuilder.GetFullName(item, _storageDriveInfo.StoragePath);
		tracer.HighSpeedStop("StorageDriveHddUtils.GetFullName");
		if (_isReadonly)
		{
			throw new ArchiveInternalException(string.Format("Attempt to create a file stream for an archive file in Readonly mode, on the way {0}", fullName));
		}
		// size and append are forwarded unchanged; the index and folder-index overloads below
		// always pass append as false.
		return StorageDriveHddStreamUtils.GetStreamToWrite(fullName, size, append, _retryForFileAccessCount);
	}

	public IArchiveStream GetStreamToWrite(ArchiveIndexKey indexKey, long size)
	{
		string fullName = StoragePathBuilder.GetFullName(indexKey, _storageDriveInfo.StoragePath);
		if (_isReadonly)
		{
			throw new ArchiveInternalException(string.Format("Attempt to create a file stream to write for an archive index in Readonly mode, on the way {0}", fullName));
		}
		return StorageDriveHddStreamUtils.GetStreamToWrite(fullName, size, false, _retryForFileAccessCount);
	}

	public IArchiveStream GetStreamToWrite(ArchiveFolderIndexKey folderIndexKey, long size)
	{
		string fullName = StoragePathBuilder.GetFullName(folderIndexKey, _storageDriveInfo.StoragePath);
		if (_isReadonly)
		{
			throw new ArchiveInternalException(string.Format("Attempt to create a file stream to write to the folder index with archive files in Readonly mode, on the way {0}", fullName));
		}
		return StorageDriveHddStreamUtils.GetStreamToWrite(fullName, size, false, _retryForFileAccessCount);
	}

	/// <summary>
	/// Private because its only caller is GetFileIdList, which reads a folder index directly
	/// instead of listing files.
	/// </summary>
	private ArchiveReader2 GetReadOnlyStreamToRead(ArchiveFolderIndexKey folderIndexKey)
	{
		return StorageDriveHddStreamUtils.GetReadOnlyStreamToRead(StoragePathBuilder.GetFullName(folderIndexKey, _storageDriveInfo.StoragePath), 4096);
	}

	/// <summary>
	/// Returns true both when the file was deleted and when it was already absent, and deleted
	/// tells these apart; read-only mode and any exception return false with deleted left false.
	/// </summary>
	public bool TryDeleteFile(ArchiveItem item, out bool deleted)
	{
		deleted = false;
		if (_isReadonly)
		{
			return false;
		}
		string fullName = string.Empty;
		try
		{
			PerformanceTracer tracer = new PerformanceTracer(1500);
			tracer.SetCustomDescription("");
			fullName = StoragePathBuilder.GetFullName(item, _storageDriveInfo.StoragePath);
			if (!System.IO.File.Exists(fullName))
			{
				return true;
			}
			System.IO.File.Delete(fullName);
			deleted = true;
			// Reached only after a real delete, so the early missing-file return and failures are
			// never traced.
			tracer.HighSpeedStop("StorageDriveHdd.TryDeleteFile");
			return true;
		}
		catch (Exception ex)
		{
			ApplicationLog.Log.LogInfoException(ex, string.Format("Could not delete the archive file on the way {0}", fullName));
			return false;
		}
	}

	/// <summary>
	/// Works like TryDeleteFile without the deleted flag: a missing index counts as success, while
	/// read-only mode or any exception gives false.
	/// </summary>
	public bool TryDeleteIndex(ArchiveIndexKey indexKey)
	{
		if (_isReadonly)
		{
			return false;
		}
		string fullName = string.Empty;
		try
		{
			fullName = StoragePathBuilder.GetFullName(indexKey, _storageDriveInfo.StoragePath);
			if (System.IO.File.Exists(fullName))
			{
				System.IO.File.Delete(fullName);
			}
		}
		catch (Exception ex)
		{
			ApplicationLog.Log.LogInfoException(ex, string.Format("Unable to delete archive index on the way {0}", fullName));
			return false;
		}
		return true;
	}

	public bool TryDeleteFolderIndex(ArchiveFolderIndexKey folderIndexKey)
	{
		if (_isReadonly)
		{
			return false;
		}
		try
		{
			// The path is built inside the try, so a failure while building it is also logged and
			// returns false.
			string fullName = StoragePathBuilder.GetFullName(folderIndexKey, _storageDriveInfo.StoragePath);
			if (!System.IO.File.Exists(fullName))
			{
				return true;
			}
			System.IO.File.Delete(fullName);
			return true;
		}
		catch (Exception ex)
		{
			ApplicationLog.Log.LogInfoException(ex, "Unable to remove the index for the archive file folder.");
			return false;
		}
	}

	public bool TryGetFreeDiscSpace(out long freeDiscSpace)
	{
		freeDiscSpace = 0L;
		try
		{
			// On any failure freeDiscSpace stays 0 and false is returned, so 0 alone does not mean
			// the disk is full.
			freeDiscSpace = _archiveDriveService.GetSavedDriveInfo(StorageDriveInfo.StoragePath).AvailableFreeSpace;
			return true;
		}
		catch (Exception ex)
		{
			ApplicationLog.Log.LogInfoException(ex, string.Format("Could not find out free space for disk {0}", StorageDriveInfo.StoragePath));
			return false;
		}
	}

	public bool TryDeleteFolder(ArchiveFolderKey folderKey, Guid folderId)
	{
		if (_isReadonly)
		{
			return false;
		}
		string folderPath = string.Empty;
		try
		{
			folderPath = StoragePathBuilder.GetFullName(folderKey, folderId, _storageDriveInfo.StoragePath);
			if (System.IO.Directory.Exists(folderPath))
			{
				// The non-recursive Directory.Delete throws on a non-empty folder; that exception
				// is caught and logged below.
				System.IO.Directory.Delete(folderPath);
			}
		}
		catch (Exception ex)
		{
			ApplicationLog.Log.LogInfoException(ex, string.Format("Failed to delete the folder {0}.", folderPath));
		}
		return true;
	}

	public IEnumerable<Guid> GetChannelIdList()
	{
		// Channel folders sit directly under the storage path and are named by Guid; a failure
		// before the loop returns the empty list.
		List<Guid> list = new List<Guid>();
		string[] directories;
		string archivePath = string.Empty;
		try
		{
			archivePath = _storageDriveInfo.StoragePath;
			if (!System.IO.Directory.Exists(archivePath))
			{
				return list;
			}
			directories = System.IO.Directory.GetDirectories(archivePath);
		}
		catch (Exception ex)
		{
			ApplicationLog.Log.LogInfoException(ex, string.Format("Could not get a list of channel folders on the way {0}", archivePath));
			return list;
		}
		foreach (string channelFolder in directories)
		{
			bool isIndexFolder;
			Guid channelId;
			try
			{
				// The index folder lives beside the channel folders and is excluded by a
				// case-insensitive name match so it never enters the channel list; a name that
				// makes GetFileName throw is logged and skipped.
				isIndexFolder = string.Equals(System.IO.Path.GetFileName(channelFolder), StoragePathBuilder.IndexFolderName, StringComparison.InvariantCultureIgnoreCase);
			}
			catch (ArgumentException ex2)
			{
				ApplicationLog.Log.LogInfoException(ex2, string.Format("Incorrect path {0}", channelFolder));
				continue;
			}
			// Any other folder whose name does not parse as a Guid is skipped without logging.
			if (!isIndexFolder && StoragePathBuilder.TryParseGuid(channelFolder, out channelId))
			{
				list.Add(channelId);
			}
		}
		return list;
	}

	public IEnumerable<ArchiveTypes> GetArchiveTypeList(Guid channelId)
	{
		List<ArchiveTypes> list = new List<ArchiveTypes>();
		string[] directories;
		string pathTo = string.Empty;
		try
		{
			pathTo = System.IO.Path.Combine(_storageDriveInfo.StoragePath, channelId.ToString("N"));
			if (!System.IO.Directory.Exists(pathTo))
			{
				return list;
			}
			directories = System.IO.Directory.GetDirectories(pathTo);
		}
		catch (Exception ex)
		{
			ApplicationLog.Log.LogInfoException(ex, string.Format("Could not get a list of folders on the way {0}", pathTo));
			return list;
		}
		foreach (string archiveTypeFolder in directories)
		{
			// Archive type folders are named by the integer enum value: a folder "3" is kept only
			// if 3 is a defined ArchiveTypes value, while "abc" or an undefined number is skipped.
			if (StoragePathBuilder.TryParseNumber(archiveTypeFolder, out var number) && Enum.IsDefined(typeof(ArchiveTypes), number))
			{
				ArchiveTypes item = (ArchiveTypes)number;
				list.Add(item);
			}
		}
		return list;
	}

	public IEnumerable<MediaTypeVersion> GetMediaTypeAndVersionList(Guid channelId, ArchiveTypes archiveType)
	{
		List<MediaTypeVersion> list = new List<MediaTypeVersion>();
		string[] directories;
		string pathTo = string.Empty;
		try
		{
			pathTo = System.IO.Path.Combine(_storageDriveInfo.StoragePath, channelId.ToString("N"), ((int)archiveType).ToString(CultureInfo.InvariantCulture));
			if (!System.IO.Directory.Exists(pathTo))
			{
				return list;
			}
			directories = System.IO.Directory.GetDirectories(pathTo);
		}
		catch (Exception ex)
		{
			ApplicationLog.Log.LogInfoException(ex, string.Format("Could not get a list of folders on the way {0}", pathTo));
			return list;
		}
		foreach (string path in directories)
		{
			// Parsing nameParts[0] through GetFileNameWithoutExtension just returns that part,
			// because it contains no dot.
			string[] nameParts = System.IO.Path.GetFileName(path).Split('.');
			// Names are split on dots: "2.5" gives media type 2 with version 5, "2" gives version
			// 0, and "2.5.7" ignores everything after the second part; "2.x" is skipped because
			// its version fails to parse, as is any name whose first part is not a defined
			// MediaTypes.
			if (!StoragePathBuilder.TryParseNumber(nameParts[0], out var number) || !Enum.IsDefined(typeof(MediaTypes), number))
			{
				continue;
			}
			MediaTypes type = (MediaTypes)number;
			if (nameParts.Length > 1)
			{
				if (int.TryParse(nameParts[1], out var version))
				{
					list.Add(new MediaTypeVersion(type, version));
				}
			}
			else
			{
				list.Add(new MediaTypeVersion(type, 0));
			}
		}
		return list;
	}

	public IEnumerable<Guid> GetFolderIdList(Guid channelId, ArchiveTypes archiveType, MediaTypeVersion mediaTypeVersion)
	{
		List<Guid> list = new List<Guid>();
		string[] directories;
		string pathTo = string.Empty;
		try
		{
			// The media segment comes from MediaDataSetDescription, the same value
			// StoragePathBuilder uses for item paths, so these folder Guids match the folder
			// segment of item paths.
			pathTo = System.IO.Path.Combine(StorageDriveInfo.StoragePath, channelId.ToString("N"), ((int)archiveType).ToString(CultureInfo.InvariantCulture), mediaTypeVersion.MediaDataSetDescription);
			if (!System.IO.Directory.Exists(pathTo))
			{
				return list;
			}
			directories = System.IO.Directory.GetDirectories(pathTo);
		}
		catch (Exception ex)
		{
			ApplicationLog.Log.LogInfoException(ex, string.Format("Could not get a list of folders on the way {0}", pathTo));
			return list;
		}
		foreach (string path in directories)
		{
			// GetDirectories returns only directories, so the .fidx folder-index files stored
			// beside these folders are not picked up here.
			if (StoragePathBuilder.TryParseGuid(path, out var folderId))
			{
				list.Add(folderId);
			}
		}
		return list;
	}

	public IEnumerable<Guid> GetFileIdList(Guid channelId, ArchiveTypes archiveType, MediaTypeVersion mediaTypeVersion, Guid folderId)
	{
		string folderIndexPath = string.Empty;
		try
		{
			// Fast path: the folder's .fidx index file, which sits beside the folder directory, is
			// deserialized and its FileIds returned without listing the folder.
			folderIndexPath = System.IO.Path.Combine(StorageDriveInfo.StoragePath, channelId.ToString("N"), ((int)archiveType).ToString(CultureInfo.InvariantCulture), mediaTypeVersion.MediaDataSetDescription, folderId.ToString("N") + StoragePathBuilder.FolderIndexFileExtension);
			if (System.IO.File.Exists(folderIndexPath))
			{
				ArchiveFolderIndexKey folderIndexKey = new ArchiveFolderIndexKey(new ArchiveFolderKey(archiveType, mediaTypeVersion.MediaType, channelId, mediaTypeVersion.Version), folderId);
				using (ArchiveReader2 stream = GetReadOnlyStreamToRead(folderIndexKey))
				{
					IndexReadResult readResult;
					// The whole stream is read in one call and deserialized from offset 0.
					IndexSerializer.Deserialize(stream.ReadBytes((int)stream.Length), 0, out readResult);
					return readResult.FileIds;
				}
			}
		}
		catch (Exception ex)
		{
			// A failed index read is only logged; control then falls through to listing the
			// folder's files, as it does when the index file is absent.
			ApplicationLog.Log.LogInfoException(ex, string.Format("Could not read the index for the archive file folder on the way {0}.", folderIndexPath));
		}
		List<Guid> list = new List<Guid>();
		string[] files;
		string folderPath = string.Empty;
		try
		{
			folderPath = System.IO.Path.Combine(StorageDriveInfo.StoragePath, channelId.ToString("N"), ((int)archiveType).ToString(CultureInfo.InvariantCulture), mediaTypeVersion.MediaDataSetDescription, folderId.ToString("N"));
			if (!System.IO.Directory.Exists(folderPath))
			{
				return list;
			}
			files = System.IO.Directory.GetFiles(folderPath);
		}
		catch (Exception ex2)
		{
			ApplicationLog.Log.LogInfoException(ex2, string.Format("Could not get a list of files on the way {0}", folderPath));
			return list;
		}
		foreach (string filePath in files)
		{
			// Item files are named by their Guid with no extension, as built by
			// StoragePathBuilder.GetFullName for an ArchiveItem.
			if (StoragePathBuilder.TryParseGuid(filePath, out var fileId))
			{
				list.Add(fileId);
			}
		}
		return list;
	}

	public IEnumerable<Guid> GetFolderIndexIdList()
	{
		// Guid.Empty is always included to stand for indexes stored directly in the index folder
		// with no subfolder, matching GetIndexIdList, which maps Guid.Empty to that root; it is
		// returned even when the index folder is missing or unreadable.
		List<Guid> list = new List<Guid>
		{
			Guid.Empty
		};
		string[] directories;
		string pathTo = string.Empty;
		try
		{
			pathTo = System.IO.Path.Combine(_storageDriveInfo.StoragePath, StoragePathBuilder.IndexFolderName);
			if (!System.IO.Directory.Exists(pathTo))
			{
				return list;
			}
			directories = System.IO.Directory.GetDirectories(pathTo);
		}
		catch (Exception ex)
		{
			ApplicationLog.Log.LogInfoException(ex, string.Format("Failed to get a list of folders indexes on the way {0}", pathTo));
			return list;
		}
		foreach (string path in directories)
		{
			if (StoragePathBuilder.TryParseGuid(path, out var folderIndexId))
			{
				list.Add(folderIndexId);
			}
		}
		return list;
	}

	public IEnumerable<Guid> GetIndexIdList(Guid folderId)
	{
		PerformanceTracer tracer = new PerformanceTracer(1000);
		tracer.SetCustomDescription("");
		List<Guid> list = new List<Guid>();
		string[] files;
		string archivePath = string.Empty;
		try
		{
			// Path.Combine skips the empty segment, so Guid.Empty lists the index folder's root
			// while any other id lists that folder's subfolder.
			archivePath = System.IO.Path.Combine(_storageDriveInfo.StoragePath, StoragePathBuilder.IndexFolderName, (folderId == Guid.Empty) ? string.Empty : folderId.ToString("N"));
			if (!System.IO.Directory.Exists(archivePath))
			{
				return list;
			}
			// Only .idx files are listed, and TryParseGuid strips the extension before parsing.
			files = System.IO.Directory.GetFiles(archivePath, "*.idx");
		}
		catch (Exception ex)
		{
			ApplicationLog.Log.LogInfoException(ex, string.Format("Could not get a list of indexes on the way {0}", archivePath));
			return list;
		}
		foreach (string path in files)
		{
			if (StoragePathBuilder.TryParseGuid(path, out var indexId))
			{
				list.Add(indexId);
			}
		}
		// The tracer is stopped only on the success path; the early returns skip it.
		tracer.HighSpeedStop("GetIndexes");
		return list;
	}
}
