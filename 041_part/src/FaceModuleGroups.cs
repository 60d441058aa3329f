using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ServerLib
{
    /// <summary>The face module's groups as the group deleter reads them.</summary>
    internal static class FaceModuleGroups
    {
        /// <summary>How many groups of the outside system the face module holds.</summary>
        public static Task<int> GetGroupsCountAsync(this ExternalSystemSettings repository) => repository.Groups.GetGroupsCountAsync();

        /// <summary>A page of them.</summary>
        public static Task<IEnumerable<FaceGroupSummary>> GetGroupsAsync(this ExternalSystemSettings repository, int offset, int count) =>
            repository.Groups.GetGroupsAsync(offset, count);

        /// <summary>Deletes one from the face module.</summary>
        public static Task DeleteGroupAsync(this ExternalSystemSettings repository, Guid groupId) => repository.Groups.DeleteGroupAsync(groupId);

        /// <summary>Whether the group came from the outside system (carries its id there), so the outside system decides whether it stays.</summary>
        public static bool HasExternalId(this FaceGroupSummary group) => !string.IsNullOrEmpty(group.ExternalId);
    }
}
