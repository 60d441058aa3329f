/*
 * Declares a worker that adds and removes archive files, saves indexes and batches, and looks up
 * records. It can be stopped with a bounded wait. SaveBatch takes the time-stamped files together
 * with their file links and the index in a single call.
 */
using System.Collections.Generic;
using PandoraLib.Entities;
using Gardalor.NativeArchive3;
using OpenedFrame;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Common;
using System.Collections.Concurrent;
using Gardalor.Logging;
using Gardalor.Config;
using Gardalor.Config.Helpers;

namespace Gardalor.NewArchive
{
    internal interface IArchiveWorker
    {
        void AddFile(ArchiveFile file);

        void RemoveFile(ArchiveFile file);

        bool TerminateAndWait(int waitMs);

        bool TrySaveArchiveIndex(ArchiveIndex index, FileLink[] fileLinkses);

        bool TryGetRecord(RecordKey key, out RecordEntry entry);

        void Initialize();

        void SaveBatch(System.Collections.Generic.List<ValueWithTime<ArchiveFile>> files,
            System.Collections.Generic.List<FileLink> fileLinks, ArchiveIndex index);
    }
}
