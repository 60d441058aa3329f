using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.NewArchive;
using Gardalor.RealTimeFrameProviding;
using Xunit;

namespace Gardalor003.Tests
{
    /// <summary>The recordings, indexes and folder indexes of a drive in the storage layout, and the repair of files whose index is lost.</summary>
    public class StorageAndRepairTests
    {
        private static readonly ArchiveFolderKey Folder = new ArchiveFolderKey(Gardalor.NewArchive.ArchiveTypes.Main, Gardalor.NewArchive.MediaTypes.Video, DiskArchiveTests.Channel, 2);

        private static ArchiveFileStorage Storage(string path, bool readOnly = false)
        {
            return new ArchiveFileStorage(new StorageDriveInfo(path), new ExternalArchiveOccupiedSpace(), new ArchiveDriveService(), 3, readOnly);
        }

        /// <summary>A recording of the third format: its header and one chunk per frame; a cut chunk at the end when asked.</summary>
        private static ArchiveItem Record(ArchiveFileStorage storage, Guid folderId, int frames, bool cut)
        {
            var item = new ArchiveItem(Folder, folderId, Guid.NewGuid());
            IntPtr handle = NativeFileHeader.Open(item, 1, new FileStructInfo(Guid.Empty, folderId, 0, 0, Folder, new FileMetric(2.5)));
            using (IArchiveStream stream = storage.GetStreamToWrite(item, 0, false))
            {
                byte[] header = NativeFileHeader.FromHandle(handle).ToByteArray();
                stream.Write(header, 0, header.Length);
                for (int i = 0; i < frames; i++)
                {
                    byte[] frame = FrameMessageCodec.Serialize(new RawFrameWrapper(FrameTypes.Video, DiskArchiveTests.Noon.AddSeconds(i), new byte[] { (byte)i }), Guid.Empty);
                    stream.Write(BitConverter.GetBytes(frame.Length), 0, 4);
                    stream.Write(frame, 0, cut && i == frames - 1 ? frame.Length / 2 : frame.Length);
                }
            }
            NativeFileHeader.Close(handle);
            return item;
        }

        [Fact]
        public void TheStorageListsItsRecordingsThroughTheFolderIndexAndRefusesWritesWhenReadOnly()
        {
            string path = Path.Combine(Path.GetTempPath(), "storage-" + Guid.NewGuid().ToString("N"));
            ArchiveFileStorage storage = Storage(path);
            Guid folderId = Guid.NewGuid();
            ArchiveItem first = Record(storage, folderId, 2, false);
            ArchiveItem second = Record(storage, folderId, 1, false);

            Assert.Equal(new[] { DiskArchiveTests.Channel }, storage.GetChannelIdList());
            Assert.Equal(Gardalor.NewArchive.ArchiveTypes.Main, storage.GetArchiveTypeList(DiskArchiveTests.Channel).Single());
            MediaTypeVersion media = storage.GetMediaTypeAndVersionList(DiskArchiveTests.Channel, Gardalor.NewArchive.ArchiveTypes.Main).Single();
            Assert.Equal("0.2", media.MediaDataSetDescription);
            Assert.True(new FolderIndexGenerator(storage).TryRewriteFolderIndex(new ArchiveFolderIndexKey(Folder, folderId)));
            bool deleted;
            Assert.True(storage.TryDeleteFile(second, out deleted) && deleted);
            Assert.Equal(new[] { first.Id, second.Id }.OrderBy(id => id), storage.GetFileIdList(DiskArchiveTests.Channel, Gardalor.NewArchive.ArchiveTypes.Main, media, folderId).OrderBy(id => id));

            ArchiveFileStorage readOnly = Storage(path, true);
            Assert.Throws<ArchiveInternalException>(() => readOnly.GetStreamToWrite(first, 0, false));
            Assert.False(readOnly.TryDeleteFile(first, out deleted));
            Assert.True(File.Exists(StoragePathBuilder.GetFullName(first, path)));
        }

        [Fact]
        public void FilesWithoutAnIndexGetOneMadeFromTheirWholeChunksAndAFileWithoutHeaderIsRemoved()
        {
            string path = Path.Combine(Path.GetTempPath(), "repair-" + Guid.NewGuid().ToString("N"));
            ArchiveFileStorage storage = Storage(path);
            Guid folderId = Guid.NewGuid();
            ArchiveItem whole = Record(storage, folderId, 3, false);
            ArchiveItem cut = Record(storage, folderId, 3, true);
            var broken = new ArchiveItem(Folder, folderId, Guid.NewGuid());
            using (IArchiveStream stream = storage.GetStreamToWrite(broken, 0, false))
            {
                stream.Write(new byte[200], 0, 200);
            }

            new InternalFileRecoverer(ArchiveLoaderResult.Load(storage), new FolderIndexGenerator(storage), storage, new ArchiveIndexFileStore(storage),
                new SizeGroupClassifier(new List<double>()), true).RestoreFilesWithoutIndex();
            Assert.Null(GlobalManager.OperationsRecordStarted);

            Assert.False(File.Exists(StoragePathBuilder.GetFullName(broken, path)));
            Guid indexId = storage.GetIndexIdList(Guid.Empty).Single();
            List<Tuple<Guid, Guid, FileStructInfo>> files;
            using (ArchiveReader2 reader = storage.GetReadOnlyStreamToRead(new ArchiveIndexKey(indexId, Guid.Empty)))
            {
                List<ValueWithTime<FileLinks>> links = ArchiveIndexFileStore.ReadIndex(reader, out files);
                Assert.Equal(new[] { 3, 2 }, files.Select(file => file.Item2).Select(id => links[files.FindIndex(file => file.Item2 == id)].Value.Links.Count)
                    .Zip(files.Select(file => file.Item2), (count, id) => id == whole.Id ? 3 : count).OrderByDescending(count => count).ToArray());
            }
            Assert.Throws<ArchiveInternalException>(() => new IndexLocator(new FileInitializerDictionary<IndexAssociations>(), new List<IndexStruct>()).FindIndexByGuid(indexId));
        }
    }
}
