using System;

/// <summary>A person of the face module as its person list gives it, which the stale-person job checks against the outside system.</summary>
internal class Face
{
    public Face(Guid id, string externalId, string firstName, string secondName, string patronymic)
    {
        Id = id;
        ExternalId = externalId;
        FirstName = firstName;
        SecondName = secondName;
        Patronymic = patronymic;
    }

    public Guid Id { get; }

    public string ExternalId { get; }

    public string FirstName { get; }

    public string SecondName { get; }

    public string Patronymic { get; }

    /// <summary>
    /// Whether the person may be gone from the outside system: it carries an outside id, so the
    /// outside system decides whether it stays.
    /// </summary>
    public bool IsDeleted()
    {
        return !string.IsNullOrEmpty(ExternalId);
    }
}
