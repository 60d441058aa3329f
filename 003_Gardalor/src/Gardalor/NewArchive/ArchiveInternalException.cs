using System;

namespace Gardalor.NewArchive
{
    /// <summary>The archive was used against its own rules (a write in read-only mode, an index that isn't there).</summary>
    public class ArchiveInternalException : Exception
    {
        public ArchiveInternalException(string message) : base(message)
        {
        }
    }
}
