/*
 * Builds the absolute paths of archive items, folder directories, per-recording indexes and folder
 * indexes under a base path, and parses Guid or integer ids back out of file and folder names.
 * Item and folder paths follow base, channel data set Guid, data set type number, media
 * description and folder Guid, with the item Guid appended for items. Folder indexes sit beside
 * their folder as a .fidx file, while indexes live under the fixed IndexFolderName as .idx files,
 * optionally in a folder-Guid subfolder. Guids are written in the 32-digit N format.
 */
using Gardalor.NewArchive;
using System;
using System.Globalization;
using System.IO;

internal static class StoragePathBuilder
{
	public const string IndexFileExtension = ".idx";

	public const string FolderIndexFileExtension = ".fidx";

	public const string IndexFolderName = "22228fe590fd4280850d55e218b34ebf";

	public static string GetFullName(ArchiveIndexKey indexKey, string basePath)
	{
		// A Guid.Empty folder id becomes an empty segment that Path.Combine skips, which places
		// the index directly in the index folder.
		return Path.Combine(basePath, IndexFolderName, indexKey.ArchiveFolderId == Guid.Empty ? string.Empty : indexKey.ArchiveFolderId.ToString("N"), indexKey.Id.ToString("N") + IndexFileExtension);
	}

	public static string GetFullName(ArchiveItem item, string basePath)
	{
		ArchiveFolderKey folderKey = item.Description;
		ArchiveChannel channel = folderKey.Channel;
		return Path.Combine(basePath, channel.ChannelDataSetFolderId.ToString("N"), ((int)channel.DataSetType).ToString(CultureInfo.InvariantCulture), new MediaTypeVersion(channel.MediaType, folderKey.Version).MediaDataSetDescription, item.ArchiveFolderId.ToString("N"), item.Id.ToString("N"));
	}

	public static string GetFullName(ArchiveFolderIndexKey folderIndexKey, string basePath)
	{
		ArchiveChannel channel = folderIndexKey.FolderKey.Channel;
		// The folder-index file takes the folder directory's name plus .fidx, so it sits next to
		// that directory rather than inside it.
		return Path.Combine(basePath, channel.ChannelDataSetFolderId.ToString("N"), ((int)channel.DataSetType).ToString(CultureInfo.InvariantCulture), new MediaTypeVersion(channel.MediaType, folderIndexKey.FolderKey.Version).MediaDataSetDescription, folderIndexKey.ArchiveFolderId.ToString("N") + FolderIndexFileExtension);
	}

	public static bool TryParseGuid(string path, out Guid id)
	{
		try
		{
			// The extension is dropped before parsing, so both a "<guid>.idx" file and a bare
			// "<guid>" folder name parse; a path whose file name cannot be extracted is logged and
			// yields false with an empty Guid.
			return Guid.TryParse(Path.GetFileNameWithoutExtension(path), out id);
		}
		catch (Exception ex)
		{
			ApplicationLog.Log.LogInfoException(ex, "Error calling the Path.GetFileNameWithoutExtension function.");
			id = default(Guid);
			return false;
		}
	}

	public static bool TryParseNumber(string path, out int number)
	{
		try
		{
			// Works like TryParseGuid for integer-named folders such as archive type folders; an
			// extraction failure is logged and gives false with number 0.
			return int.TryParse(Path.GetFileNameWithoutExtension(path), out number);
		}
		catch (Exception ex)
		{
			ApplicationLog.Log.LogInfoException(ex, "Error calling the Path.GetFileNameWithoutExtension function.");
			number = 0;
			return false;
		}
	}

	public static string GetFullName(ArchiveFolderKey folderKey, Guid folderId, string basePath)
	{
		ArchiveChannel channel = folderKey.Channel;
		return Path.Combine(basePath, channel.ChannelDataSetFolderId.ToString("N"), ((int)channel.DataSetType).ToString(CultureInfo.InvariantCulture), new MediaTypeVersion(channel.MediaType, folderKey.Version).MediaDataSetDescription, folderId.ToString("N"));
	}
}
