using System;
using System.Collections.Generic;
using ExternalSystemDataSync.Common;
using OrionWsdlService;

/// <summary>
/// An Orion Pro person as the face synchronization takes it: the id as text, the company as its
/// group, the photo in base64.
/// </summary>
internal static class PersonFaceConverter
{
    public static ExternalPersonDescription ConvertToPersonFace(TPersonData person, Guid synchronizationId, string additionalInfo)
    {
        return new ExternalPersonDescription(person.Id.ToString(), person.FirstName, person.LastName, person.MiddleName, additionalInfo, synchronizationId.ToString());
    }

    public static ExternalPersonDescriptionWithPhoto ConvertToPersonFaceWithPhoto(TPersonData person, Guid synchronizationId, string additionalInfo)
    {
        var groups = new List<string>();
        if (person.CompanyId != 0)
        {
            groups.Add(person.CompanyId.ToString());
        }

        var photos = new List<string>();
        if (person.Photo != null && person.Photo.Length > 0)
        {
            photos.Add(Convert.ToBase64String(person.Photo));
        }

        return new ExternalPersonDescriptionWithPhoto(person.Id.ToString(), person.FirstName, person.LastName, person.MiddleName, additionalInfo,
            synchronizationId.ToString(), groups, photos);
    }
}
