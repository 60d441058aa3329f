using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ExternalSystemDataSync.Rest.JsonObjects;
using FaceRecognition.Common;
using FaceRecognition.Server.Engine;
using Gardalor;
using Gardalor.Rest.Exceptions;

namespace FaceRecognition.Server.Rest
{
    /// <summary>
    /// A face module's persons (api/faces): the list filtered by external_id, external_sys_id and by name
    /// (first_name, last_name, patronymic, each as alike as required_ratio, 1 by default; an empty name
    /// asks nothing), and a person in full with its photos (Base64). A person's photos are its patterns:
    /// one on which the face engine finds no face is refused.
    /// </summary>
    internal class FacesResource : FaceModuleResource
    {
        public FacesResource(IPluginsConfigReader config, Guid? id)
            : base(config, id)
        {
        }

        public override object Get()
        {
            FaceDatabase database = OpenDatabase();
            if (Id != null)
            {
                return Detailed(database, database.FindPerson(ItemId) ?? throw new RestNotFoundException("There is no person " + ItemId));
            }

            Dictionary<string, string> filter = Filter();
            double ratio = filter.TryGetValue("required_ratio", out string asked) ? double.Parse(asked.Replace(',', '.'), CultureInfo.InvariantCulture) : 1;
            List<FaceDatabasePerson> persons = database.GetPersons().Where(person => filter.All(condition => Matches(person, condition.Key, condition.Value, ratio))).ToList();
            return new FacesPortion
            {
                TotalCount = persons.Count,
                Faces = Page(persons).Select(person => new FaceDescription
                {
                    Id = person.Id,
                    ExternalId = person.ExternalId,
                    ExternalSystemId = person.ExternalSystemId,
                    FirstName = person.FirstName,
                    SecondName = person.LastName,
                    Patronymic = person.Patronymic
                }).ToList()
            };
        }

        public override object Post(string requestBody)
        {
            if (Id != null)
            {
                throw new RestNotFoundException();
            }
            var face = Read<DetailedFaceDescription>(requestBody);
            face.Id = face.Id == Guid.Empty ? Guid.NewGuid() : face.Id;
            FaceDatabase database = OpenDatabase();
            if (!database.AddPerson(ToPerson(face, DateTime.UtcNow), Patterns(face.Photos)))
            {
                throw new RestParsingException("There is a person " + face.Id + " already");
            }
            return Detailed(database, database.FindPerson(face.Id));
        }

        public override object Put(string requestBody)
        {
            var face = Read<DetailedFaceDescription>(requestBody);
            FaceDatabase database = OpenDatabase();
            FaceDatabasePerson stored = database.FindPerson(ItemId) ?? throw new RestNotFoundException("There is no person " + ItemId);
            face.Id = ItemId;
            database.UpdatePerson(ToPerson(face, stored.CreationTimeUtc), Patterns(face.Photos));
            return Detailed(database, database.FindPerson(ItemId));
        }

        public override void Delete()
        {
            if (!OpenDatabase().RemovePerson(ItemId))
            {
                throw new RestNotFoundException("There is no person " + ItemId);
            }
        }

        private static bool Matches(FaceDatabasePerson person, string field, string value, double ratio)
        {
            switch (field)
            {
                case "external_id":
                    return person.ExternalId == value;
                case "external_sys_id":
                    return string.Equals(person.ExternalSystemId, value, StringComparison.OrdinalIgnoreCase);
                case "first_name":
                    return IsAlike(person.FirstName, value, ratio);
                case "last_name":
                    return IsAlike(person.LastName, value, ratio);
                case "patronymic":
                    return IsAlike(person.Patronymic, value, ratio);
                case "required_ratio":
                    return true;
                default:
                    throw UnknownField(field);
            }
        }

        /// <summary>Whether the name is at least ratio alike the asked one (1 less the edits between them, letter case aside, per letter of the longer).</summary>
        private static bool IsAlike(string name, string asked, double ratio)
        {
            if (string.IsNullOrEmpty(asked))
            {
                return true;
            }
            string first = (name ?? string.Empty).ToLowerInvariant(), second = asked.ToLowerInvariant();
            var distances = new int[first.Length + 1, second.Length + 1];
            for (int i = 0; i <= first.Length; i++)
            {
                for (int j = 0; j <= second.Length; j++)
                {
                    distances[i, j] = i == 0 || j == 0 ? i + j
                        : Math.Min(Math.Min(distances[i - 1, j] + 1, distances[i, j - 1] + 1), distances[i - 1, j - 1] + (first[i - 1] == second[j - 1] ? 0 : 1));
                }
            }
            return 1 - (double)distances[first.Length, second.Length] / Math.Max(first.Length, second.Length) >= ratio;
        }

        private static FaceDatabasePerson ToPerson(DetailedFaceDescription face, DateTime creationTimeUtc)
        {
            return new FaceDatabasePerson
            {
                Id = face.Id,
                FirstName = face.FirstName,
                LastName = face.SecondName,
                Patronymic = face.Patronymic,
                AdditionalInfo = face.AdditionalInfo,
                ExternalId = face.ExternalId,
                ExternalSystemId = face.ExternalSystemId,
                CreationTimeUtc = creationTimeUtc,
                LastSyncTimeUtc = face.LastSyncTimeUtc,
                GroupIds = face.Groups ?? new List<Guid>()
            };
        }

        /// <summary>The photos with the faces the engine finds on them.</summary>
        private static FacePatterns Patterns(List<string> photos)
        {
            var patterns = new FacePatterns();
            foreach (string photo in photos ?? new List<string>())
            {
                byte[] data;
                try
                {
                    data = Convert.FromBase64String(photo);
                }
                catch (FormatException)
                {
                    throw new RestParsingException("A photo is not Base64");
                }
                FaceData face = FaceEngine.FindFace(data) ?? throw new RestParsingException(Localization.Strings.Plugins.FaceRecognitionLight.FaceNotFound);
                patterns.Array.Add(new FacePattern
                {
                    Photo = new ImageCompressed24Bit { Data = data },
                    FaceLeft = face.FaceLeft,
                    FaceTop = face.FaceTop,
                    FaceWidth = face.FaceWidth,
                    FaceHeight = face.FaceHeight,
                    BinaryIndex = new FaceCompressedIndex(face.Index, FaceEngine.IndexVersion)
                });
            }
            return patterns;
        }

        private static DetailedFaceDescription Detailed(FaceDatabase database, FaceDatabasePerson person)
        {
            return new DetailedFaceDescription
            {
                Id = person.Id,
                ExternalId = person.ExternalId,
                ExternalSystemId = person.ExternalSystemId,
                FirstName = person.FirstName,
                SecondName = person.LastName,
                Patronymic = person.Patronymic,
                AdditionalInfo = person.AdditionalInfo,
                Groups = person.GroupIds,
                Photos = database.GetPatterns(person.Id).Array.Where(pattern => pattern.Photo != null).Select(pattern => Convert.ToBase64String(pattern.Photo.Data)).ToList(),
                LastSyncTimeUtc = person.LastSyncTimeUtc
            };
        }
    }
}
