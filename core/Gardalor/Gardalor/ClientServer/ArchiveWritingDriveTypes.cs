using System;

namespace Gardalor.ClientServer
{
    /// <summary>The kinds of drives a server writes its archive on; NewDisks (none yet) is no flag.</summary>
    [Flags]
    public enum ArchiveWritingDriveTypes
    {
        NewDisks = 0,
        MainDisks = 1,
        DuplicateDisks = 2,
        ReserveDisks = 4
    }
}
