using System.Collections.Generic;

namespace Gardalor.NewArchive
{
    /// <summary>What loading a drive's archive found: every recording file of the drive.</summary>
    internal class ArchiveLoaderResult
    {
        public List<ArchiveItem> AllFilesList { get; } = new List<ArchiveItem>();

        /// <summary>Lists the drive's recording files through its storage's folders and folder indexes.</summary>
        public static ArchiveLoaderResult Load(ArchiveFileStorage storage)
        {
            var result = new ArchiveLoaderResult();
            foreach (var channelId in storage.GetChannelIdList())
            foreach (ArchiveTypes archiveType in storage.GetArchiveTypeList(channelId))
            foreach (MediaTypeVersion media in storage.GetMediaTypeAndVersionList(channelId, archiveType))
            foreach (var folderId in storage.GetFolderIdList(channelId, archiveType, media))
            foreach (var fileId in storage.GetFileIdList(channelId, archiveType, media, folderId))
            {
                result.AllFilesList.Add(new ArchiveItem(new ArchiveFolderKey(archiveType, media.MediaType, channelId, media.Version), folderId, fileId));
            }
            return result;
        }
    }
}
