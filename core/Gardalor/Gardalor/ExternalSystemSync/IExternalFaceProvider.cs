using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ExternalSystemDataSync.Common;

namespace Gardalor.ExternalSystemSync
{
    /// <summary>
    /// An outside system's persons and groups, as the face synchronization reads them, a page at a
    /// time; a person or group that is gone (or left out) is found as null.
    /// </summary>
    public interface IExternalFaceProvider : IDisposable
    {
        Task<int> GetPersonsCountAsync();

        Task<IEnumerable<ExternalPersonDescription>> GetPersonsAsync(int offset, int portionSize);

        Task<ExternalPersonDescriptionWithPhoto> FindPersonWithPhotoByIdAsync(string externalId);

        Task<int> GetGroupsCountAsync();

        Task<IEnumerable<ExternalGroupDescription>> GetGroupsAsync(int offset, int portionSize);

        Task<ExternalGroupDescriptionWithColor> FindGroupByIdAsync(string externalId);
    }
}
