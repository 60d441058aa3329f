/*
 * Adapts a RusGuard ACS client to the external face provider contract: it pages employees, reads
 * one employee with photos and group ancestry, and lists or reads employee groups. GetGroupsAsync
 * walks the group tree and fills a shared child-to-parent map, and FindPersonWithPhotoByIdAsync
 * reads that map, so groups must be loaded before full person lookups. Any failure in the public
 * methods is rethrown as ExternalSystemException with the original as inner exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Gardalor.ExternalSystemSync;

using ExternalSystemDataSync.Common;

using MiteNo;

using CalraTec;

class RusGuardFaceProvider : IExternalFaceProvider
{
    private readonly RusGuardClient _rusGuardClient;
    private readonly string _connectionId;

    /// <summary>
    /// Falls back to an empty string when the localized text is null, so person descriptions never
    /// carry null additional info.
    /// </summary>
    private readonly string _synchronizationAdditionalInfo =
        Localization.Strings.Plugins.Integration.RusGuard.FaceSync.SynchronizationAdditionalInfo ?? "";
    /// <summary>
    /// Maps each group ID to its parent group ID, with null for top-level groups; filled only by
    /// TraverseEmployeeGroupTree.
    /// </summary>
    private readonly Dictionary<string, string> _parentGroupIdDict = new Dictionary<string, string>();

    public RusGuardFaceProvider(RusGuardClient rusGuardClient, string connectionId)
    {
        this._rusGuardClient = rusGuardClient;
        this._connectionId = connectionId;
    }

    public void Dispose()
    {
        // Disconnects first, while the client is still usable, then releases the client itself.
        this._rusGuardClient.Disconnect(this._connectionId);
        this._rusGuardClient.Dispose();
    }

    public Task<int> GetPersonsCountAsync()
    {
        // Reports int.MaxValue instead of asking RusGuard for a real employee count.
        return Task.FromResult(int.MaxValue);
    }

    public async Task<IEnumerable<ExternalPersonDescription>> GetPersonsAsync(int offset, int portionSize)
    {
        var externalPersonDescriptions = new List<ExternalPersonDescription>();
        try
        {
            // Only offsets that fall on a page boundary are served; for example offset 150 with
            // portion size 100 yields an empty list. A portion size of zero throws here and is
            // wrapped by the catch below.
            if (offset % portionSize != 0)
            {
                return externalPersonDescriptions;
            }

            // Offset 200 with portion size 100 gives page 2.
            var pageNumber = offset / portionSize;
            var employees = await this._rusGuardClient.GetAcsEmployeesAsync(
                pageNumber,
                portionSize,
                EmployeeSortedColumn.FullName,
                SortOrder.None,
                false,
                new string[] { }, /* GroupsIds */
                false,            /* IncludeDismissedEmployees */
                string.Empty);    /* Search */
            foreach (var e in employees.GetAcsEmployeesResult.Employees)
            {
                var externalPersonDescription = new ExternalPersonDescription(
                    e.ID,
                    e.FirstName,
                    e.SecondName,
                    e.LastName,
                    this._synchronizationAdditionalInfo,
                    MiteNoDefenition.FaceSyncId.ToString());
                externalPersonDescriptions.Add(externalPersonDescription);
            }

            return externalPersonDescriptions;
        }
        catch (Exception ex)
        {
            throw new ExternalSystemException("Error while getting persons list from Rusguard", ex);
        }
    }

    public async Task<ExternalPersonDescriptionWithPhoto> FindPersonWithPhotoByIdAsync(string externalId)
    {
        try
        {
            var getAcsEmployeeResponse = await this._rusGuardClient.GetAcsEmployeeAsync(externalId);
            var acsEmployeeFull = getAcsEmployeeResponse.GetAcsEmployeeResult;
            // Removed employees are reported as not found by returning null.
            if (acsEmployeeFull.IsRemoved)
            {
                return null;
            }

            // Builds the ancestry from the employee's own group upward: if group C sits under B,
            // which sits under top-level A, the map gives B, then A, then null, and the list ends
            // as C, B, A.
            var parentIdStack = new List<string>() { acsEmployeeFull.EmployeeGroupID };
            var parentId = this._parentGroupIdDict[acsEmployeeFull.EmployeeGroupID];
            while (parentId != null)
            {
                parentIdStack.Add(parentId);
                parentId = this._parentGroupIdDict[parentId];
            }

            // Photos are fetched after the hierarchy walk, so a missing group entry fails before
            // any photo requests are made.
            var photosBase64 = await this.GetPersonPhotos(externalId);

            return new ExternalPersonDescriptionWithPhoto(
                externalId,
                acsEmployeeFull.FirstName,
                acsEmployeeFull.SecondName,
                acsEmployeeFull.LastName,
                this._synchronizationAdditionalInfo,
                MiteNoDefenition.FaceSyncId.ToString(),
                parentIdStack,
                photosBase64);
        }
        catch (KeyNotFoundException ex)
        {
            throw new ExternalSystemException(
                "Error: RusGuard group hierarchy structure not initiated previously.",
                ex);
        }
        catch (Exception ex)
        {
            throw new ExternalSystemException(
                "Error getting full person info with photos from Rusguard",
                ex);
        }
    }

    public async Task<int> GetGroupsCountAsync()
    {
        try
        {
            var acsEmployeeGroupsResponse = await this._rusGuardClient.GetAcsEmployeeGroupsAsync();

            // Counts only the top-level entries of the group array, not the nested child groups.
            return acsEmployeeGroupsResponse.GetAcsEmployeeGroupsResult.Length;
        }
        catch (Exception ex)
        {
            throw new ExternalSystemException("Error while getting groups list from Rusguard", ex);
        }
    }

    /// <summary>
    /// Offset and portion size are not used: the whole tree is fetched and flattened every time,
    /// which also rebuilds the parent map.
    /// </summary>
    public async Task<IEnumerable<ExternalGroupDescription>> GetGroupsAsync(int offset, int portionSize)
    {
        try
        {
            var acsEmployeeGroupsResponse = await this._rusGuardClient.GetAcsEmployeeGroupsAsync();
            var acsEmployeeGroups = acsEmployeeGroupsResponse.GetAcsEmployeeGroupsResult;
            var externalGroups = new List<ExternalGroupDescription>();
            this.TraverseEmployeeGroupTree(acsEmployeeGroups, null, externalGroups);

            return externalGroups;
        }
        catch (Exception ex)
        {
            throw new ExternalSystemException("Error while getting groups list from Rusguard", ex);
        }
    }

    public async Task<ExternalGroupDescriptionWithColor> FindGroupByIdAsync(string externalId)
    {
        try
        {
            var acsEmployeeGroupResponse =
                await this._rusGuardClient.GetAcsEmployeeGroupAsync(externalId);
            var acsEmployeeGroup = acsEmployeeGroupResponse.GetAcsEmployeeGroupResult;
            if (acsEmployeeGroup.IsRemoved)
            {
                // Removed groups are reported as not found by returning null.
                return null;
            }

            return new ExternalGroupDescriptionWithColor(
                externalId,
                acsEmployeeGroup.Name,
                false,
                MiteNoDefenition.FaceSyncId.ToString(),
                "FF123456");
        }
        catch (Exception ex)
        {
            throw new ExternalSystemException("Error while getting full group info from Rusguard", ex);
        }
    }

    /// <summary>
    /// Exceptions here are not caught locally; they reach the caller's general catch and are
    /// wrapped there.
    /// </summary>
    private async Task<List<string>> GetPersonPhotos(string externalId)
    {
        // Loads photo metadata for all employees, then picks this employee's entry by ID.
        var photoInfosResponse = await this._rusGuardClient.GetAcsEmployeePhotoInfosAsync(false);
        var acsEmployeePhotoInfo = photoInfosResponse.GetAcsEmployeePhotoInfosResult;
        var photosBase64 = new List<string>();
        if (!acsEmployeePhotoInfo.Any(i => i.Id == externalId))
        {
            // An employee with no photo metadata entry yields an empty list rather than null.
            return photosBase64;
        }

        var employeePhotoModificationInfos = acsEmployeePhotoInfo.First(i => i.Id == externalId).Photos;
        foreach (var photoInfo in employeePhotoModificationInfos)
        {
            var photoNmber = photoInfo.PhotoNumber;
            // Each listed photo number costs one request, and the bytes are Base64-encoded in the
            // order the metadata lists them.
            var getAcsEmployeePhotoResponse = await this._rusGuardClient.GetAcsEmployeePhotoAsync(
                externalId,
                photoNmber);
            var photosBlob = getAcsEmployeePhotoResponse.GetAcsEmployeePhotoResult;
            var photoBase64Str = Convert.ToBase64String(photosBlob);
            photosBase64.Add(photoBase64Str);
        }

        return photosBase64;
    }

    /// <summary>
    /// Flattens the tree depth-first, adding each group before its children and recording its
    /// parent ID; top-level groups get a null parent.
    /// </summary>
    private void TraverseEmployeeGroupTree(
        AcsEmployeeGroup[] employeeGroups,
        string parentGroupId,
        List<ExternalGroupDescription> externalGroups)
    {
        // Stops the recursion at groups whose child array is empty.
        if (employeeGroups.Length == 0)
        {
            return;
        }

        foreach (var group in employeeGroups)
        {
            var externalGroup = new ExternalGroupDescription(
                group.ID,
                group.Name,
                false,
                MiteNoDefenition.FaceSyncId.ToString());

            externalGroups.Add(externalGroup);
            this._parentGroupIdDict[group.ID] = parentGroupId;
            this.TraverseEmployeeGroupTree(group.EmployeeGroups, group.ID, externalGroups);
        }
    }
}
