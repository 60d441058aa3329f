using System;
using Gardalor.Archiving;

/// <summary>Which archive database covers a time, and on which drive that archive is.</summary>
internal interface IArchiveFilePathResolver
{
    Guid CalculateId(DateTime time, bool create, ArchiveTypes archiveType);

    ArchiveLogicDriveConfig GetDriveByArchiveId(Guid archiveId);
}
