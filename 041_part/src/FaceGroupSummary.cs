using System;

/// <summary>A group of the face module as its group list gives it.</summary>
internal class FaceGroupSummary
{
    public FaceGroupSummary(Guid id, string name, string externalId)
    {
        Id = id;
        Name = name;
        ExternalId = externalId;
    }

    public Guid Id { get; }

    public string Name { get; }

    /// <summary>The group's id in the outside system it came from.</summary>
    public string ExternalId { get; }
}
