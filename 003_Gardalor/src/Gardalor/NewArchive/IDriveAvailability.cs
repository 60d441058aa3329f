/*
 * Tracks drive availability, with explicit setters that mark a drive available or unavailable.
 */
using CommonTools.Parsing;
using System;

namespace Gardalor.NewArchive
{
    internal interface IDriveAvailability
    {
        bool IsDriveAvailable(Guid drive, bool needAdditionalCheck);

        void SetDriveAsUnavailable(Guid drive);
        void SetDriveAsAvailable(Guid drive);
    }
}
