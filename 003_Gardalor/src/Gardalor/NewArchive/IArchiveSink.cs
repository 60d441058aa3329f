/*
 * Declares the sink that media is archived through. It takes settings, checks drive readiness
 * within a timeout and opens media readers for live or recorded access. It also flushes, clears
 * its cache, enumerates segments and shuts down.
 */
using MacroscopSDK;
using System;
using System.Collections.Generic;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Config.Interfaces;
using Gardalor.Logging;
using PandoraLib.Entities;
using Gardalor.Config;
using Gardalor.NativeArchive3;
using Gardalor.Config.Helpers;

namespace Gardalor.NewArchive
{
    interface IArchiveSink
    {
        void ApplySettings(ArchiveSettings settings);

        bool IsDriveReady(Guid driveId, int timeoutMs);

        Gardalor.NewArchive.IMediaReader<MediaDescription> OpenMediaReader(MediaDescription media, bool isLive);
        void ClearCache();
        void Flush();

        IEnumerable<SegmentInfo> EnumerateSegments();

        void Shutdown();

        ArchiveStatus GetStatus();
    }
}
