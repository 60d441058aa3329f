// Stands in for an access-control system's person database (the face providers of the Parsec, Orion
// and RusGuard plug-ins need their outside servers): a server plug-in that registers a face
// provider for the "File system" outside system (FileSystemFaceSyncSettings, whose Path the
// configurator writes). The folder holds persons.json ({"groups":[{"id","name","color","intercept"}],
// "persons":[{"id","firstName","secondName","patronymic","groups":[...],"photos":["file"...]}]})
// and the photo files it names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using ExternalSystemDataSync.Common;
using ExternalSystemDataSync.Settings;
using Gardalor;
using Gardalor.ExternalSystemSync;
using Newtonsoft.Json;

[Guid("2E4B8A51-6C0D-4F37-9B12-7D5E3A9C1F08")]
internal class FolderFaceSourcePlugin : IPlugin, IExternalFaceProviderFactory
{
    public string Name => "FolderFaceSource";

    public void Initialize(IPluginHost host)
    {
        host.RegisterExternalFaceProviderFactory(FileSystemFaceSyncSettings.SystemId, this);
    }

    public Task<IExternalFaceProvider> CreateConnectionAsync(string settingsJsonString, Guid synchronizationId)
    {
        var settings = JsonConvert.DeserializeObject<FileSystemFaceSyncSettings>(settingsJsonString);
        string file = Path.Combine(settings.Path ?? string.Empty, "persons.json");
        if (!File.Exists(file))
        {
            throw new ExternalSystemConnectionException("No person list at " + file);
        }
        var list = JsonConvert.DeserializeObject<FolderPersons>(File.ReadAllText(file));
        return Task.FromResult<IExternalFaceProvider>(new FolderFaceProvider(settings.Path, list, FileSystemFaceSyncSettings.SystemId.ToString()));
    }

    internal class FolderPersons
    {
        public List<FolderGroup> Groups { get; set; } = new List<FolderGroup>();

        public List<FolderPerson> Persons { get; set; } = new List<FolderPerson>();
    }

    internal class FolderGroup
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Color { get; set; }

        public bool Intercept { get; set; }
    }

    internal class FolderPerson
    {
        public string Id { get; set; }

        public string FirstName { get; set; }

        public string SecondName { get; set; }

        public string Patronymic { get; set; }

        public List<string> Groups { get; set; } = new List<string>();

        public List<string> Photos { get; set; } = new List<string>();
    }

    private class FolderFaceProvider : IExternalFaceProvider
    {
        private readonly string _folder;
        private readonly FolderPersons _list;
        private readonly string _systemId;

        public FolderFaceProvider(string folder, FolderPersons list, string systemId)
        {
            _folder = folder;
            _list = list;
            _systemId = systemId;
        }

        public Task<int> GetPersonsCountAsync() => Task.FromResult(_list.Persons.Count);

        public Task<IEnumerable<ExternalPersonDescription>> GetPersonsAsync(int offset, int portionSize) =>
            Task.FromResult(_list.Persons.Skip(offset).Take(portionSize)
                .Select(p => new ExternalPersonDescription(p.Id, p.FirstName, p.SecondName, p.Patronymic, null, _systemId)));

        public Task<ExternalPersonDescriptionWithPhoto> FindPersonWithPhotoByIdAsync(string externalId)
        {
            FolderPerson person = _list.Persons.FirstOrDefault(p => p.Id == externalId);
            if (person == null)
            {
                return Task.FromResult<ExternalPersonDescriptionWithPhoto>(null);
            }
            List<string> photos = person.Photos.Select(photo => Path.Combine(_folder, photo)).Where(File.Exists)
                .Select(photo => Convert.ToBase64String(File.ReadAllBytes(photo))).ToList();
            return Task.FromResult(new ExternalPersonDescriptionWithPhoto(person.Id, person.FirstName, person.SecondName, person.Patronymic, null,
                _systemId, person.Groups, photos));
        }

        public Task<int> GetGroupsCountAsync() => Task.FromResult(_list.Groups.Count);

        public Task<IEnumerable<ExternalGroupDescription>> GetGroupsAsync(int offset, int portionSize) =>
            Task.FromResult(_list.Groups.Skip(offset).Take(portionSize).Select(g => new ExternalGroupDescription(g.Id, g.Name, g.Intercept, _systemId)));

        public Task<ExternalGroupDescriptionWithColor> FindGroupByIdAsync(string externalId)
        {
            FolderGroup group = _list.Groups.FirstOrDefault(g => g.Id == externalId);
            return Task.FromResult(group == null ? null : new ExternalGroupDescriptionWithColor(group.Id, group.Name, group.Intercept, _systemId, group.Color));
        }

        public void Dispose()
        {
        }
    }
}
