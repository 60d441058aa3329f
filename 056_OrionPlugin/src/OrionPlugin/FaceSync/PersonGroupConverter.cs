using System;
using ExternalSystemDataSync.Common;
using OrionWsdlService;

/// <summary>
/// An Orion Pro company as a group of the face synchronization; companies have no colour and are not
/// intercepted.
/// </summary>
internal static class PersonGroupConverter
{
    public static ExternalGroupDescription ConvertToPersonGroup(TCompany company, Guid synchronizationId)
    {
        return new ExternalGroupDescription(company.Id.ToString(), company.Name, false, synchronizationId.ToString());
    }

    public static ExternalGroupDescriptionWithColor ConvertToPersonGroupWithColor(TCompany company, Guid synchronizationId)
    {
        return new ExternalGroupDescriptionWithColor(company.Id.ToString(), company.Name, false, synchronizationId.ToString(), null);
    }
}
