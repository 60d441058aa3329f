using System.Collections.Generic;
using System.Linq;

namespace ExternalSystemDataSync.Common
{
    /// <summary>A person with the outside groups it belongs to and its face photos (each an image file as Base64).</summary>
    public class ExternalPersonDescriptionWithPhoto : ExternalPersonDescription
    {
        public ExternalPersonDescriptionWithPhoto(string externalId, string firstName, string secondName, string patronymic, string additionalInfo,
            string externalSystemId, List<string> externalGroupsIds, List<string> faceImagesInBase64)
            : base(externalId, firstName, secondName, patronymic, additionalInfo, externalSystemId)
        {
            ExternalGroupsIds = externalGroupsIds ?? new List<string>();
            FaceImagesInBase64 = faceImagesInBase64 ?? new List<string>();
        }

        public List<string> ExternalGroupsIds { get; }

        public List<string> FaceImagesInBase64 { get; }

        public bool HasPhoto => FaceImagesInBase64.Any(photo => !string.IsNullOrEmpty(photo));
    }
}
