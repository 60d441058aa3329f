using System;

/// <summary>
/// A group of the face module that came from an outside system. Two descriptions are equal when
/// all but the time of their last synchronization agree, so an unchanged group is not written again.
/// </summary>
internal class FaceGroup
{
    public FaceGroup(Guid id, string externalId, string name, bool intercept, string externalSystemId, DateTime lastSyncTimeUtc, string color)
    {
        Id = id;
        ExternalId = externalId;
        Name = name;
        Intercept = intercept;
        ExternalSystemId = externalSystemId;
        LastSyncTimeUtc = lastSyncTimeUtc;
        Color = color;
    }

    public Guid Id { get; }

    public string ExternalId { get; }

    public string Name { get; }

    public bool Intercept { get; }

    public string ExternalSystemId { get; }

    public DateTime LastSyncTimeUtc { get; }

    public string Color { get; }

    public override bool Equals(object obj)
    {
        return obj is FaceGroup other && other.Id == Id && other.ExternalId == ExternalId && other.Name == Name
               && other.Intercept == Intercept && other.ExternalSystemId == ExternalSystemId && other.Color == Color;
    }

    public override int GetHashCode()
    {
        return Id.GetHashCode();
    }
}
