/*
 * Holds the file and folder names used by archive storage: a header extension, a copied header
 * file name, the database and journal file names, and a replication folder name. The journal name
 * is the database name followed by a suffix, and the copied header name ends in the header
 * extension.
 */
using Gardalor.NativeArchive3;
using CommonTools.Parsing;
using PandoraLib.Entities;
using System.Collections.Concurrent;
using Gardalor.Archiving;
using Gardalor.Common;
using Gardalor.Config;
using Gardalor.Config.Helpers;
using Gardalor.Config.Interfaces;
using Gardalor.Logging;
using Gardalor.NewArchive.Media;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.NewArchive
{
    internal static class StorageFileNames
    {
        internal const string HeaderExtension = "hdr";

        internal const string CopiedHeaderFileName = "copy.hdr";

        internal const string DatabaseFileName = "db3";

        internal const string JournalFileName = "db3-journal";

        internal const string ReplicationFolderName = "replication";
    }
}
