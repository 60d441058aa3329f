/*
 * Tracks drive availability by Guid; callers can mark a drive available or unavailable.
 */
using System;

internal interface IDriveAvailability
{
    bool IsDriveAvailable(Guid drive, bool needAdditionalCheck);
    void SetDriveAsUnavailable(Guid drive);
    void SetDriveAsAvailable(Guid drive);
}
