using System.Collections.Generic;
using ExternalSystemDataSync.Rest.JsonObjects;

/// <summary>Persons between the face module's JSON and the synchronization.</summary>
internal static class PersonMapper
{
    public static Face Convert(FaceDescription face)
    {
        return new Face(face.Id, face.ExternalId, face.FirstName, face.SecondName, face.Patronymic);
    }

    public static Person Convert(DetailedFaceDescription face)
    {
        return new Person(face.Id, face.ExternalId, face.FirstName, face.Patronymic, face.SecondName, face.AdditionalInfo,
            face.LastSyncTimeUtc, face.ExternalSystemId, face.Groups, face.Photos);
    }

    public static DetailedFaceDescription Convert(Person person)
    {
        return new DetailedFaceDescription
        {
            Id = person.Id,
            ExternalId = person.ExternalPersonId,
            ExternalSystemId = person.ExternalSystemId,
            FirstName = person.FirstName,
            SecondName = person.SecondName,
            Patronymic = person.Patronymic,
            AdditionalInfo = person.AdditionalInfo,
            Groups = person.GroupIds,
            Photos = person.Photo ?? new List<string>(),
            LastSyncTimeUtc = person.LastSyncTimeUtc
        };
    }
}
