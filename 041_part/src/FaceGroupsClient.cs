/*
 * Wraps a remote face-groups HTTP API for one module and one source system. It counts and pages
 * the groups that belong to the source system, looks up a single group by external id or by name,
 * and adds, updates and deletes groups. Each call builds a URL from the root URL, the module name
 * and an optional filter, then sends it through the shared HttpClient. Responses are deserialized
 * into portion or detailed-description objects, which GroupMapper converts to and from FaceGroup
 * values. Every public method catches any exception; ExceptionWrapper either lets it through
 * unchanged or wraps it in a message naming the module.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using ExternalSystemDataSync.Rest.JsonObjects;
using Newtonsoft.Json;

class FaceGroupsClient
{
    readonly string _moduleName;
    /// <summary>
    /// Paths such as "api/faces-groups" are appended straight after this value, so it must end with
    /// a slash for the URLs to be valid.
    /// </summary>
    readonly string _rootApiUrl;
    /// <summary>
    /// Written into filters with the "D" format (hyphenated, no braces), so only groups tagged with
    /// this source system are counted, paged or matched by external id.
    /// </summary>
    readonly Guid _sourceSystemGuid;
    /// <summary>
    /// Supplied by the caller and never disposed here, so its lifetime and default headers belong
    /// to whoever built this client.
    /// </summary>
    readonly HttpClient _httpClient;

    public FaceGroupsClient(string moduleName, string rootApiUrl, Guid sourceSystemGuid, HttpClient httpClient)
    {
        _moduleName = moduleName;
        _rootApiUrl = rootApiUrl;
        _sourceSystemGuid = sourceSystemGuid;
        _httpClient = httpClient;
    }

    public async Task<int> GetGroupsCountAsync()
    {
        try
        {
            var module = _moduleName;
            // Asks for a portion of one because only TotalCount is read; the total still counts
            // every group matching the external_sys_id filter.
            var requestStr = string.Format("{0}api/faces-groups?offset=0&portion=1&module={1}&filter=external_sys_id='{2:D}'", _rootApiUrl, module, _sourceSystemGuid);
            var jsonResult = await _httpClient.GetStringAsync(requestStr);

            var facesGroups = JsonConvert.DeserializeObject<FacesGroupsPortion>(jsonResult);

            return facesGroups.TotalCount;
        }
        catch (Exception exc)
        {
            // When ShouldRethrow says yes, the bare throw keeps the original exception and stack;
            // otherwise it becomes a wrapped exception carrying the message below.
            if (ExceptionWrapper.ShouldRethrow(exc))
                throw;

            throw ExceptionWrapper.Wrap(exc, "An error occured while get groups count from face module API=" + _moduleName + ".");
        }
    }

    public async Task<IEnumerable<FaceGroupSummary>> GetGroupsAsync(int offset, int portion)
    {
        try
        {
            var module = _moduleName;
            // The caller pages by moving offset forward by portion, for example offset 0 then 50
            // then 100 with portion 50, until it passes the count from GetGroupsCountAsync.
            var requestStr = string.Format("{0}api/faces-groups?offset={1}&portion={2}&module={3}&filter=external_sys_id='{4:D}'", _rootApiUrl, offset, portion, module, _sourceSystemGuid);
            var jsonResult = await _httpClient.GetStringAsync(requestStr);

            var facesGroups = JsonConvert.DeserializeObject<FacesGroupsPortion>(jsonResult);

            var result = new List<FaceGroupSummary>();

            // Each summary from the page is mapped one by one, so the result has the same order
            // and size as the Groups list the server returned.
            foreach (var group in facesGroups.Groups)
            {
                var groupDescription = GroupMapper.Map(group);
                result.Add(groupDescription);
            }

            return result;
        }
        catch (Exception exc)
        {
            if (ExceptionWrapper.ShouldRethrow(exc))
                throw;

            throw ExceptionWrapper.Wrap(exc, "An error occured while get groups from face module API=" + _moduleName + ".");
        }
    }

    public async Task<FaceGroup> GetGroupByExternalIdAsync(string externalId)
    {
        try
        {
            // Matching on both external id and source system keeps a group with the same external
            // id from another source system from being returned.
            var filter = $"external_id='{externalId}' AND external_sys_id='{_sourceSystemGuid:D}'";
            var shortGroupDesription = await GetGroupByFilterAsync(filter, externalId); 

            return shortGroupDesription;
        }
        catch (Exception exc)
        {
            if (ExceptionWrapper.ShouldRethrow(exc))
                throw;

            throw ExceptionWrapper.Wrap(exc, "An error occured while get group with External ID=" + externalId + " from face module API=" + _moduleName + ".");
        }
    }

    public async Task<FaceGroup> GetGroupByNameAsync(string name)
    {
        try
        {
            // Single quotes are doubled so a name such as O'Neil becomes 'O''Neil' inside the
            // filter literal; a null name gives group_name=''.
            var filter = $"group_name='{name?.Replace("'", "''")}'";

            var shortGroupDesription = await GetGroupByFilterAsync(filter, name);

            return shortGroupDesription;
        }
        catch (Exception exc)
        {
            if (ExceptionWrapper.ShouldRethrow(exc))
                throw;

            throw ExceptionWrapper.Wrap(exc, "An error occured while get group " + name + " from face module API=" + _moduleName + ".");
        }
    }

    /// <summary>
    /// Two-step lookup: it queries by filter, then fetches the full record by id. It returns null
    /// when nothing matches. It has no catch of its own, so the public caller wraps any failure.
    /// </summary>
    async Task<FaceGroup> GetGroupByFilterAsync(string filter, string groupKey)
    {
        var module = _moduleName;
        // The whole filter is escaped as data so spaces, quotes and equals signs survive in the
        // query string; a null filter is sent as empty.
        var requestStr = string.Format("{0}api/faces-groups?module={1}&filter={2}", _rootApiUrl, module, Uri.EscapeDataString(filter ?? string.Empty));
        var jsonResult = await _httpClient.GetStringAsync(requestStr);

        var groupsPortion = JsonConvert.DeserializeObject<FacesGroupsPortion>(jsonResult);

        // More than one match is treated as ambiguous and raised as a recoverable error; zero
        // matches is not an error and returns null to the caller.
        if (groupsPortion.TotalCount > 1)
            throw new RecoverableSyncException($"An error occured while get group {groupKey}. Found {groupsPortion.TotalCount} items.");
        if (groupsPortion.TotalCount == 0)
            return null;

        // Only the id is taken from the summary; the second request below supplies the detailed
        // description that is mapped and returned.
        var groupId = groupsPortion.Groups.First().Id;

        var requestStrByGroup = string.Format("{0}api/faces-groups/{1}?module={2}", _rootApiUrl, groupId, module);
        var jsonResultFullDescription = await _httpClient.GetStringAsync(requestStrByGroup);

        // An empty body is reported as an error rather than passed to the deserializer.
        if (String.IsNullOrEmpty(jsonResultFullDescription))
            throw new RecoverableSyncException("An error occured while get detailed group description for External ID=" + groupKey + "from face module API=" + _moduleName);

        var detailedGroupDescription = JsonConvert.DeserializeObject<DetailedGroupDescription>(jsonResultFullDescription);
        return GroupMapper.Map(detailedGroupDescription);
    }

    public async Task AddGroupAsync(FaceGroup groupDescription)
    {
        try
        {
            var detailedGroupDescription = GroupMapper.Map(groupDescription);

            // The mapped description is sent as a UTF-8 JSON body.
            var content = new StringContent(JsonConvert.SerializeObject(detailedGroupDescription), Encoding.UTF8, "application/json");

            var module = _moduleName;
            var requestStr = _rootApiUrl + "api/faces-groups?module=" + module;
            var response = await _httpClient.PostAsync(requestStr, content);
            // Only 200 OK counts as success, so another 2xx status such as 201 Created is read as
            // an error body and raised as recoverable.
            if (response.StatusCode != HttpStatusCode.OK)
            {
                var jsonResult = await ErrorReader.ReadErrorAsync(response);
                throw new RecoverableSyncException("Add group error: (" + jsonResult + ")");
            }

            var jsonContent = await response.Content.ReadAsStringAsync();
            var detailedAddedGroupDescription = JsonConvert.DeserializeObject<DetailedGroupDescription>(jsonContent);
            // The created group echoed back must carry the same ExternalId that was sent,
            // otherwise the add is treated as failed.
            if (detailedAddedGroupDescription.ExternalId != detailedGroupDescription.ExternalId)
                throw new RecoverableSyncException("Add group error. Validate result.");
        }
        catch (Exception exc)
        {
            if (ExceptionWrapper.ShouldRethrow(exc))
                throw;

            string expMsgText = "An error occured while add group to face module API=" + _moduleName +
                " " +
                String.Format("Group ID: {0}, name; {1}, external ID: {2}.", groupDescription.Id, groupDescription.Name, groupDescription.ExternalId); ;

            throw ExceptionWrapper.Wrap(exc, expMsgText);
        }
    }

    public async Task UpdateGroupAsync(FaceGroup groupDescription)
    {
        try
        {
            var detailedGroupDescription = GroupMapper.Map(groupDescription);

            var content = new StringContent(JsonConvert.SerializeObject(detailedGroupDescription), Encoding.UTF8, "application/json");

            var groupId = groupDescription.Id;

            var module = _moduleName;
            // The group is addressed by its Id in the path, and that same Id is checked against
            // the response at the validation step.
            var requestStr = string.Format("{0}api/faces-groups/{1:D}?module={2}", _rootApiUrl, groupId, module);
            var response = await _httpClient.PutAsync(requestStr, content);
            if (response.StatusCode != HttpStatusCode.OK)
            {
                var jsonResult = await ErrorReader.ReadErrorAsync(response);
                throw new RecoverableSyncException("Update group error: (" + jsonResult + ")");
            }

            var jsonContent = await response.Content.ReadAsStringAsync();
            var detailedUpdatedGroupDescription = JsonConvert.DeserializeObject<DetailedGroupDescription>(jsonContent);
            // Validation compares Ids, not external ids, because the update targets an existing
            // record by Id.
            if (detailedUpdatedGroupDescription.Id != detailedGroupDescription.Id)
                throw new RecoverableSyncException("Update group error. Validate result.");
        }
        catch (Exception exc)
        {
            if (ExceptionWrapper.ShouldRethrow(exc))
                throw;

            string expMsgText = "An error occured while update group in face module API=" + _moduleName + ". " +
                String.Format("Group ID: {0}, name; {1}, external ID: {2}.", groupDescription.Id, groupDescription.Name, groupDescription.ExternalId);
            throw ExceptionWrapper.Wrap(exc, expMsgText);
        }
    }

    public async Task DeleteGroupAsync(Guid deletedGroupId)
    {
        try
        {
            var requestStrByGroup = string.Format("{0}api/faces-groups/{1:D}?module={2}", _rootApiUrl, deletedGroupId, _moduleName);
            var response = await _httpClient.DeleteAsync(requestStrByGroup);
            // As with add and update, any status other than 200 OK, including 204 No Content, is
            // treated as a failed delete.
            if (response.StatusCode != HttpStatusCode.OK)
            {
                var jsonResult = await ErrorReader.ReadErrorAsync(response);
                throw new RecoverableSyncException("Delete group error: (" + jsonResult + ")");
            }
        }
        catch (Exception exc)
        {
            if (ExceptionWrapper.ShouldRethrow(exc))
                throw;

            throw ExceptionWrapper.Wrap(exc,
                $"An error occured while try to delete group from face module API, module: {_moduleName}. Group ID= {deletedGroupId}");
        }
    }
}
