using System;

/// <summary>A group of the face module as its group list gives it (the names are the ones its callers spell).</summary>
internal class FaceGroupSummary
{
    public FaceGroupSummary(Guid id, string name, string externalId)
    {
        Id = id;
        Name = name;
        _1iMdpGHes1dDYGZr0dDI5ql0HPb = externalId;
    }

    public Guid Id { get; }

    public string Name { get; }

    /// <summary>The group's id in the outside system it came from.</summary>
    public string _1iMdpGHes1dDYGZr0dDI5ql0HPb { get; }
}
