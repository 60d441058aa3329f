/*
 * Bit-flag write results that combine with OR; Success is zero, meaning no flag is set.
 */
using System;

namespace Gardalor.NewArchive
{
    [Flags]
    internal enum WritingStatuses
    {
        Success = 0,
        FileAlreadyClosedForWriting = 0b0001,
        AbnormalTimeOffset = 0b0010,
        Skipped = 0b0100
    }
}
