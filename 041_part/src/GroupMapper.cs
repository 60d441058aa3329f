using ExternalSystemDataSync.Rest.JsonObjects;

/// <summary>Groups between the face module's JSON and the synchronization.</summary>
internal static class GroupMapper
{
    public static FaceGroupSummary Map(GroupSummaryDescription group)
    {
        return new FaceGroupSummary(group.Id, group.Name, group.ExternalId);
    }

    public static FaceGroup Map(DetailedGroupDescription group)
    {
        return new FaceGroup(group.Id, group.ExternalId, group.Name, group.Intercept, group.ExternalSystemId, group.LastSyncTimeUtc, group.Color);
    }

    public static DetailedGroupDescription Map(FaceGroup group)
    {
        return new DetailedGroupDescription
        {
            Id = group.Id,
            ExternalId = group.ExternalId,
            Name = group.Name,
            Intercept = group.Intercept,
            ExternalSystemId = group.ExternalSystemId,
            LastSyncTimeUtc = group.LastSyncTimeUtc,
            Color = group.Color
        };
    }
}
