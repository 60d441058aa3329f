using System;
using ExternalSystemDataSync.Common;
using ParsecService;

/// <summary>
/// A Parsec org unit as a group of the face synchronization; org units have no colour and are not
/// intercepted.
/// </summary>
internal static class GroupConverter
{
    public static ExternalGroupDescription ConvertToPersonGroup(OrgUnit orgUnit, Guid synchronizationId)
    {
        return new ExternalGroupDescription(orgUnit.ID.ToString(), orgUnit.NAME, false, synchronizationId.ToString());
    }

    public static ExternalGroupDescriptionWithColor ConvertToPersonGroupWithColor(OrgUnit orgUnit, Guid synchronizationId)
    {
        return new ExternalGroupDescriptionWithColor(orgUnit.ID.ToString(), orgUnit.NAME, false, synchronizationId.ToString(), null);
    }
}
