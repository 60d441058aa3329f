using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

/// <summary>
/// The face module the persons and groups of one outside system are synchronized into, through its
/// REST API (api/faces and api/faces-groups), for the time of one synchronization run.
/// </summary>
internal class ExternalSystemSettings : IDisposable
{
    private readonly HttpClient _httpClient;

    public ExternalSystemSettings(FaceGroupsClient groups, FaceModuleClient faces, HttpClient httpClient)
    {
        Groups = groups;
        Faces = faces;
        _httpClient = httpClient;
    }

    public FaceGroupsClient Groups { get; }

    public FaceModuleClient Faces { get; }

    public Task<Person> GetPersonByExternalIdAsync(string externalId) => Faces.GetFaceByExternalIdAsync(externalId);

    public Task CreatePersonAsync(Person person) => Faces.AddFaceAsync(person);

    public Task UpdatePersonAsync(Person person) => Faces.UpdateFaceAsync(person);

    public Task<int> GetLength() => Faces.GetFacesCountAsync();

    public Task<IEnumerable<Face>> Iterate(int offset, int count) => Faces.GetFacesAsync(offset, count);

    public Task DeleteSynchronizedChangeAsync(Guid faceId) => Faces.DeleteFaceAsync(faceId);

    public Task<FaceGroup> GetGroupByExternalIdAsync(string externalId) => Groups.GetGroupByExternalIdAsync(externalId);

    public Task<FaceGroup> FindGroupById(string externalId) => Groups.GetGroupByExternalIdAsync(externalId);

    public Task<FaceGroup> GetGroupByNameAsync(string name) => Groups.GetGroupByNameAsync(name);

    public Task InsertGroup(FaceGroup group) => Groups.AddGroupAsync(group);

    public Task UpdateGroup(FaceGroup group) => Groups.UpdateGroupAsync(group);

    public void Dispose()
    {
        _httpClient.Dispose();
    }
}
