using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A person of the face module that came from an outside system, with its groups (face module ids)
/// and face photos (Base64). Two persons are equal when all but the time of their last
/// synchronization agree, so an unchanged person is not written again.
/// </summary>
internal class Person
{
    public Person(Guid id, string externalPersonId, string firstName, string patronymic, string secondName, string additionalInfo,
        DateTime lastSyncTimeUtc, string externalSystemId, List<Guid> groupIds, List<string> photos)
    {
        Id = id;
        ExternalPersonId = externalPersonId;
        FirstName = firstName;
        Patronymic = patronymic;
        SecondName = secondName;
        AdditionalInfo = additionalInfo;
        LastSyncTimeUtc = lastSyncTimeUtc;
        ExternalSystemId = externalSystemId;
        GroupIds = groupIds ?? new List<Guid>();
        Photo = photos;
    }

    public Guid Id { get; }

    public string ExternalPersonId { get; }

    public string FirstName { get; }

    public string Patronymic { get; }

    public string SecondName { get; }

    public string AdditionalInfo { get; }

    public DateTime LastSyncTimeUtc { get; }

    public string ExternalSystemId { get; }

    public List<Guid> GroupIds { get; }

    /// <summary>The face photos, each an image file as Base64; null when the person has none.</summary>
    public List<string> Photo { get; }

    public override bool Equals(object obj)
    {
        return obj is Person other && other.Id == Id && other.ExternalPersonId == ExternalPersonId && other.FirstName == FirstName
               && other.Patronymic == Patronymic && other.SecondName == SecondName && other.AdditionalInfo == AdditionalInfo
               && other.ExternalSystemId == ExternalSystemId && other.GroupIds.OrderBy(g => g).SequenceEqual(GroupIds.OrderBy(g => g))
               && (other.Photo ?? new List<string>()).SequenceEqual(Photo ?? new List<string>());
    }

    public override int GetHashCode()
    {
        return Id.GetHashCode();
    }
}
