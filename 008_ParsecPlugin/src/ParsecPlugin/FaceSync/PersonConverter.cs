using System;
using System.Collections.Generic;
using ExternalSystemDataSync.Common;
using ParsecService;

/// <summary>
/// A Parsec person as the face synchronization takes it: the id as text, the org unit as its group,
/// the photo in base64.
/// </summary>
internal static class PersonConverter
{
    public static ExternalPersonDescription ConvertToPersonFace(Person person, Guid synchronizationId, string additionalInfo)
    {
        return new ExternalPersonDescription(person.ID.ToString(), person.FIRST_NAME, person.LAST_NAME, person.MIDDLE_NAME, additionalInfo, synchronizationId.ToString());
    }

    public static ExternalPersonDescriptionWithPhoto ConvertToPersonFaceWithPhoto(PersonWithPhoto person, Guid synchronizationId, string additionalInfo)
    {
        var groups = new List<string>();
        if (person.ORG_ID != Guid.Empty)
        {
            groups.Add(person.ORG_ID.ToString());
        }

        var photos = new List<string>();
        if (person.PHOTO != null && person.PHOTO.Length > 0)
        {
            photos.Add(Convert.ToBase64String(person.PHOTO));
        }

        return new ExternalPersonDescriptionWithPhoto(person.ID.ToString(), person.FIRST_NAME, person.LAST_NAME, person.MIDDLE_NAME, additionalInfo,
            synchronizationId.ToString(), groups, photos);
    }
}
