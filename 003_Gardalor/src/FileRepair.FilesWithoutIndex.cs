/*
 * Rebuilds index records for archive files that have none. RestoreFilesWithoutIndex takes every
 * file from the loader result and orders them oldest-first by write time. It tries to read each
 * file's header and generate a new index; a file whose header cannot be read gets its folder index
 * rewritten and its recording deleted. Restored files are bucketed by the deepness group that
 * SizeGroupClassifier picks, and each bucket is saved as a new archive index once it grows large
 * enough, with all leftovers saved at the end. GroupedIndexRouter applies the same grouping to
 * existing index structures.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Gardalor.NewArchive;

/// <summary>
/// Runs one recovery pass over the loader's file list, between GlobalManager.StartOperationsRecord
/// and StopOperationsRecord.
/// </summary>
internal class InternalFileRecoverer
{
    private readonly ArchiveLoaderResult m_ArchiveLoaderResult;
    /// <summary>
    /// Used only when a file's header cannot be read, to rewrite the folder index for that file.
    /// </summary>
    private readonly IFileAccessChecker m_FolderIndexGenerator;
    /// <summary>
    /// Supplies write times, readers, writable streams and deletion for archive files.
    /// </summary>
    private readonly FileFilter m_StorageDrive;
    /// <summary>
    /// Persists each flushed bucket as one archive index.
    /// </summary>
    private readonly IArchiveIndexStore m_ArchiveIndexGenerator;
    private readonly bool m_WriteDebugInfo;
    /// <summary>
    /// Fixes both the number of buckets and the bucket for each restored file.
    /// </summary>
    private readonly SizeGroupClassifier m_FilesGrouppingByDeepness;

    public InternalFileRecoverer(ArchiveLoaderResult archiveLoaderResult,
                                 IFileAccessChecker folderIndexGenerator, FileFilter storageDrive,
                                 IArchiveIndexStore archiveIndexGenerator,
                                 SizeGroupClassifier filesGrouppingByDeepness, bool writeDebugInfo)
    {
        // writeDebugInfo is a bool, so every reference argument is checked here.
        if (archiveLoaderResult == null) throw new ArgumentNullException("archiveLoaderResult");
        if (folderIndexGenerator == null) throw new ArgumentNullException("folderIndexGenerator");
        if (storageDrive == null) throw new ArgumentNullException("storageDrive");
        if (archiveIndexGenerator == null) throw new ArgumentNullException("archiveIndexGenerator");
        if (filesGrouppingByDeepness == null) throw new ArgumentNullException("filesGrouppingByDeepness");
        m_ArchiveLoaderResult = archiveLoaderResult;
        m_FolderIndexGenerator = folderIndexGenerator;
        m_StorageDrive = storageDrive;
        m_ArchiveIndexGenerator = archiveIndexGenerator;
        m_WriteDebugInfo = writeDebugInfo;
        m_FilesGrouppingByDeepness = filesGrouppingByDeepness;
    }

    public void RestoreFilesWithoutIndex()
    {
        // Any exception ends the pass at that point and is only shown; buckets not yet flushed by
        // then are not saved.
        try
        {
            IPathCleanup log = new WriteDebugInfoLog(ArchiveEntryPoint.Log, m_WriteDebugInfo);

            GlobalManager.StartOperationsRecord();

            log.LogStepStarted("Start restoring files without index.");
            int totalFilesRecovered = 0;
            List<ValueWithTime<ArchiveItem>> sortedFilesForFilesWithoutIndex =
                GetSortedFilesForFilesWithoutIndex();

            // One bucket per deepness group: GroupsCount is the number of centers plus one, and
            // the extra group takes NaN and above-maximum deepness.
            List<RepairedFileInfo>[] repairingFilesLists =
                new List<RepairedFileInfo>[m_FilesGrouppingByDeepness.GroupsCount];
            for (Int32 curList = 0; curList < repairingFilesLists.Length; curList++)
            {
                repairingFilesLists[curList] = new List<RepairedFileInfo>();
            }
            foreach (ValueWithTime<ArchiveItem> pair in sortedFilesForFilesWithoutIndex)
            {
                ArchiveItem managerBackedFile = pair.Value;
                IntPtr fileHandle;
                GeneratedIndex generatedIndex;

                // On success fileHandle holds the native header and generatedIndex the new index,
                // which is used below.
                if (TryRestoreFileWithoutIndex(m_FolderIndexGenerator, managerBackedFile, out fileHandle, out generatedIndex))
                {
                    totalFilesRecovered++;
                    LogOneFileRestored(totalFilesRecovered, sortedFilesForFilesWithoutIndex);
                    // A success with a null index still counts as recovered but is not put into
                    // any bucket.
                    if (generatedIndex != null)
                    {
                        var index =
                            m_FilesGrouppingByDeepness.GetGroupIndex(NativeFileHeader.FromHandle(fileHandle));
                        List<RepairedFileInfo> curList = repairingFilesLists[index];
                        // The limit is checked before the new file is added, so a full bucket is
                        // saved and emptied and the new file starts the next one.
                        if (NecessaryToPutInFilesWithoutIndex(curList, false)) curList.Clear();
                        curList.Add(new RepairedFileInfo(fileHandle, generatedIndex));
                    }
                }
            }

            foreach (List<RepairedFileInfo> list in repairingFilesLists)
            {
                // Passing true saves whatever each bucket still holds; empty buckets return early
                // inside PutInFilesWithoutIndex.
                NecessaryToPutInFilesWithoutIndex(list, true);
            }

            GlobalManager.StopOperationsRecord();

            log.LogStepEnded(String.Format("End of file recovery without index. All {0} files to recover, " +
                                             "was recovered {1} files. Please restart server to access restored archive.",
                                             sortedFilesForFilesWithoutIndex.Count, totalFilesRecovered));
        }
        catch (Exception exception)
        {
            Logger.ShowError(exception, "Unforeseen error when restoring indexes, part of the data was not restored");
        }
    }

    /// <summary>
    /// Logs progress only on every tenth recovered file, e.g. 10/57, 20/57, and so on up to 50/57.
    /// </summary>
    private static void LogOneFileRestored(int totalFilesRecovered, List<ValueWithTime<ArchiveItem>> sortedList)
    {
        if (totalFilesRecovered % 10 == 0)
            ArchiveEntryPoint.Log.LogInfo(String.Format("Another data portion has been restored, just restored: {0}/{1}",
                                                        totalFilesRecovered, sortedList.Count));
    }

    private bool NecessaryToPutInFilesWithoutIndex(List<RepairedFileInfo> list, bool putAllIndexesForced)
    {
        // Bucket size counts the header's DataLength plus the generated index's DataLength for
        // every entry; an empty list gives 0.
        var listSize = list.Sum(repairedFileInfo => NativeFileHeader.FromHandle(repairedFileInfo.Handle).DataLength + repairedFileInfo.Index.DataLength);

        // 1048576 is 1024 × 1024, so a bucket holding 1 MiB or more is saved.
        var necessaryBySize = listSize >= 1048576L;
        // Strictly more than 1000, so a save by count needs 1001 entries.
        var necessaryByCount = list.Count > 1000;
        // A true result means a save was attempted, whatever TrySaveArchiveIndex returned; the
        // caller clears the bucket on true.
        if (necessaryBySize || necessaryByCount || putAllIndexesForced)
        {
            PutInFilesWithoutIndex(list);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Reads one write time per file and sorts ascending, so the oldest files are restored and
    /// bucketed first.
    /// </summary>
    private List<ValueWithTime<ArchiveItem>> GetSortedFilesForFilesWithoutIndex()
    {
        IPathCleanup log = new WriteDebugInfoLog(ArchiveEntryPoint.Log, m_WriteDebugInfo);
        log.LogStepStarted(String.Format("Start sorting files for recovery {0}",
            m_ArchiveLoaderResult.AllFilesList.Count));
        var sortedFilesForFilesWithoutIndex =
            new List<ValueWithTime<ArchiveItem>>(
                m_ArchiveLoaderResult.AllFilesList.Count);
        foreach (ArchiveItem fileLocation in m_ArchiveLoaderResult.AllFilesList)
        {
            DateTime lastWriteDate = m_StorageDrive.GetFileWriteTime(fileLocation);
            sortedFilesForFilesWithoutIndex.Add(
                new ValueWithTime<ArchiveItem>(fileLocation, lastWriteDate));
        }
        // List.Sort is not stable, so files with equal write times may come out in any order.
        sortedFilesForFilesWithoutIndex.Sort((first, second) =>
                                             first.Time.CompareTo(second.Time));

        log.LogStepEnded(String.Format("End of sorting files for recovery {0}",
                                         m_ArchiveLoaderResult.AllFilesList.Count));
        return sortedFilesForFilesWithoutIndex;
    }

    /// <summary>
    /// Builds one IndexStruct from all handles in the bucket and saves it with the generated
    /// indexes in the same order, so position i in both arrays is the same file.
    /// </summary>
    private void PutInFilesWithoutIndex(List<RepairedFileInfo> filesMap)
    {
        if (filesMap.Count <= 0) return;
        var fileHandles =
            new List<IntPtr>(
                filesMap.Select(repairingFileInfo => repairingFileInfo.Handle));
        var indexes =
            new List<GeneratedIndex>(
                filesMap.Select(repairingFileInfo => repairingFileInfo.Index));

        // Guid.NewGuid gives every saved bucket its own index identity.
        var indexStruct = new IndexStruct(new ArchiveIndexKey(Guid.NewGuid(), Guid.Empty),
                                          fileHandles.ToArray());
        if (this.m_ArchiveIndexGenerator.TrySaveArchiveIndex(indexStruct, indexes.ToArray()))
        {
            // The message is logged only when the save succeeds; a failed save is silent here.
            ArchiveEntryPoint.Log.LogInfo(String.Format("Restored an index consisting of {0} files." +
                "In order for the recovered archive to be available, restart the server.", filesMap.Count));
        }
    }

    /// <summary>
    /// Reads the header through a reader, and on success reopens the file as a writable stream to
    /// shrink the recorded header length. Read failures rewrite the folder index and delete the
    /// recording. Every exception is logged and turned into false.
    /// </summary>
    private bool TryRestoreFileWithoutIndex(IFileAccessChecker folderIndexGenerator, ArchiveItem fileCorrupted, out IntPtr fileHandle, out GeneratedIndex generatedIndex)
    {
        fileHandle = IntPtr.Zero;
        generatedIndex = null;
        try
        {
            long headerLength, actualFileLength;
            bool readSuccessful = true;
            // The reader is disposed before the file is deleted or reopened for writing.
            using (ArchiveReader2 originalFileStream = m_StorageDrive.OpenReader(fileCorrupted))
            {
                // The length is taken here so the writable stream can later be opened at the same
                // size.
                actualFileLength = originalFileStream.Length;
                if (!FileHeaderReader.TryReadFileHeaderAndGenerateNewIndex(fileCorrupted, originalFileStream, out fileHandle, out generatedIndex, out headerLength))
                {
                    ArchiveFolderIndexKey corruptedFileKey =
                        new ArchiveFolderIndexKey(fileCorrupted.Description, fileCorrupted.StorageDriveIndex);
                    folderIndexGenerator.TryRewriteFolderIndex(corruptedFileKey);
                    readSuccessful = false;
                }
            }
            if (!readSuccessful)
            {
                bool ignoreResult;
                // The deletion result is not checked; false is returned either way.
                m_StorageDrive.TryDeleteRecording(fileCorrupted, out ignoreResult);
                NativeFileHeader.Close(fileHandle);
                return false;
            }
            using (IArchiveStream newFileStream = m_StorageDrive.OpenStream(fileCorrupted, actualFileLength, true))
            {
                NativeFileHeader header = NativeFileHeader.FromHandle(fileHandle);
                // Restore only the first 512K
                headerLength = Utils.Min(headerLength, 512 * 1024L);
                // Example: a header length of 700000 becomes 524288 and the stream seeks there;
                // 300000 stays 300000.
                newFileStream.Seek(headerLength);
                var oldStructInfo = header.Info;
                // All other struct info fields are copied, so only the header length changes in
                // the stored index buffer.
                var newStructInfo = new FileStructInfo(oldStructInfo.IndexGuid,
                                                       oldStructInfo.FolderName, headerLength,
                                                       oldStructInfo.LastChunkLength,
                                                       oldStructInfo.Description, oldStructInfo.Metric);
                NativeFileHeader.SetIndexBuffer(fileHandle, header.Pointer, header.FileNumber,
                                                newStructInfo);
            }
            return true;
        }
        catch (Exception exception)
        {
            ArchiveEntryPoint.ErrorLog.LogInfoException(exception,
                                                        "Could not restore the file without an index.");
            return false;
        }
    }
}

/// <summary>
/// Defines to which group an index belongs by the deepness of its folder.
/// </summary>
internal class SizeGroupClassifier
{
    /// <summary>
    /// Kept sorted ascending so GetGroupIndex can return the first center that is not below the
    /// deepness.
    /// </summary>
    private readonly List<double> m_ListOfGroupFileDeepnessCenters;

    public SizeGroupClassifier(List<double> listOfGroupFileDeepnessCenters)
    {
        // Copies the list, so later changes to the caller's list do not affect grouping.
        m_ListOfGroupFileDeepnessCenters = new List<double>(listOfGroupFileDeepnessCenters);
        m_ListOfGroupFileDeepnessCenters.Sort();
    }

    public int GroupsCount
    {
        get
        {
            return m_ListOfGroupFileDeepnessCenters.Count + 1;
        }
    }

    /// <summary>
    /// Example with centers {1.0, 3.0}: deepness 0.5 gives 0, 2.0 and 3.0 give 1, and 5.0 or NaN
    /// gives 2.
    /// </summary>
    public int GetGroupIndex(FileHeader fileHeader)
    {
        Int32 groupsCount = m_ListOfGroupFileDeepnessCenters.Count;
        var fileDeepness = fileHeader.Info.Metric.ArchiveDeepness;
        // NaN compares false with every center, so it is sent straight to the extra last group.
        if (DoubleUtils.IsNaN(fileDeepness))
            return groupsCount;
        for (Int32 curGroup = 0; curGroup < m_ListOfGroupFileDeepnessCenters.Count; curGroup++)
        {
            if (fileDeepness <=
                m_ListOfGroupFileDeepnessCenters[curGroup])
                return curGroup;
        }
        return groupsCount;
    }
}

internal class GroupedIndexRouter
{
    /// <summary>
    /// One GeneratedIndexMap per deepness group, in group order.
    /// </summary>
    private readonly List<IArchiveIndexManager> m_RepairingLists;
    private readonly SizeGroupClassifier m_FilesGrouppingByDeepness;
    public GroupedIndexRouter(SizeGroupClassifier filesGrouppingByDeepness)
    {
        m_RepairingLists = new List<IArchiveIndexManager>();
        m_FilesGrouppingByDeepness = filesGrouppingByDeepness;
        for (Int32 curList = 0; curList < m_FilesGrouppingByDeepness.GroupsCount; curList++)
        {
            m_RepairingLists.Add(new GeneratedIndexMap());
        }
    }

    /// <summary>
    /// The group is chosen only from the first file handle in FilesGuids. A struct with no files is
    /// not added anywhere.
    /// </summary>
    public void AddToGroup(IndexStruct indexStruct)
    {
        if (indexStruct.FilesGuids.Length > 0)
        {
            int indexList =
                m_FilesGrouppingByDeepness.GetGroupIndex(NativeFileHeader.FromHandle(indexStruct.FilesGuids[0]));
            m_RepairingLists[indexList].AddIndex(indexStruct);
        }
    }

    /// <summary>
    /// The wrapper is read-only, but it reflects the live list, and the maps inside it can still be
    /// changed.
    /// </summary>
    public ReadOnlyCollection<IArchiveIndexManager> GetGroups()
    {
        return new ReadOnlyCollection<IArchiveIndexManager>(m_RepairingLists);
    }

    /// <summary>
    /// Removes the struct from every group, so the caller need not know which group it was added
    /// to.
    /// </summary>
    public void RemoveFromAllGroups(IndexStruct indexStruct)
    {
        foreach (var repairingList in this.m_RepairingLists)
        {
            repairingList.RemoveIndex(indexStruct);
        }
    }
}
