using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ExternalSystemDataSync.Common;
using ExternalSystemDataSync.Rest.JsonObjects;
using ExternalSystemDataSync.Settings;
using ExternalSystemDataSync.SyncStatus;
using FaceRecognition.Server.Rest;
using Gardalor;
using Gardalor.Config;
using Gardalor.ClientServer;
using Gardalor.ExternalSystemSync;
using Newtonsoft.Json;
using Server.Tests;
using Xunit;

/// <summary>An outside system's persons and groups, in memory.</summary>
internal class OutsideSystem : IExternalFaceProvider, IExternalFaceProviderFactory
{
    public static readonly string SystemId = FileSystemFaceSyncSettings.SystemId.ToString();
    public readonly List<ExternalGroupDescriptionWithColor> Groups = new List<ExternalGroupDescriptionWithColor>();
    public readonly List<ExternalPersonDescriptionWithPhoto> Persons = new List<ExternalPersonDescriptionWithPhoto>();
    public Exception ConnectionFailure;

    public Task<IExternalFaceProvider> CreateConnectionAsync(string settingsJsonString, Guid synchronizationId)
    {
        if (ConnectionFailure != null) throw ConnectionFailure;
        return Task.FromResult<IExternalFaceProvider>(this);
    }

    public Task<int> GetPersonsCountAsync() => Task.FromResult(Persons.Count);
    public Task<IEnumerable<ExternalPersonDescription>> GetPersonsAsync(int offset, int portionSize) => Task.FromResult(Persons.Skip(offset).Take(portionSize).Cast<ExternalPersonDescription>());
    public Task<ExternalPersonDescriptionWithPhoto> FindPersonWithPhotoByIdAsync(string externalId) => Task.FromResult(Persons.FirstOrDefault(p => p.ExternalId == externalId));
    public Task<int> GetGroupsCountAsync() => Task.FromResult(Groups.Count);
    public Task<IEnumerable<ExternalGroupDescription>> GetGroupsAsync(int offset, int portionSize) => Task.FromResult(Groups.Skip(offset).Take(portionSize).Cast<ExternalGroupDescription>());
    public Task<ExternalGroupDescriptionWithColor> FindGroupByIdAsync(string externalId) => Task.FromResult(Groups.FirstOrDefault(g => g.ExternalId == externalId));
    public void Dispose() { }
}

public class FaceSyncTests
{
    private static readonly Guid SyncId = Guid.NewGuid();

    /// <summary>
    /// The server as its Main starts it, with the face synchronization (041), the face database and its REST API, the user
    /// admin/pw (the face module account) and, when given, the synchronization of a folder of persons (the folder face
    /// source in its Plugins folder) every second.
    /// </summary>
    private static TestServer StartServer(string personsFolder = null)
    {
        var server = new TestServer(new[] { typeof(ExternalFaceSyncService).Assembly, typeof(FacesRestResourcesResolver).Assembly, typeof(ClientApiHandler).Assembly, typeof(FaceSyncTests).Assembly });
        var config = new CommonConfig { SuperUser = "system", SuperPass = "secret" };
        config.Users.Add(new User { Name = "admin", PassHash = MD5Helper.MD5HashWithCheckEmpty("pw"), Group = new UserGroup { Id = Guid.NewGuid() } });
        server.StoreConfig(config);
        FaceDatabaseSetup.WriteFirebirdAccount(server.DataFolder);
        GlobalSettings.ServerSettings = null;
        if (personsFolder != null)
        {
            var synchronization = new SynchronizationSettings(SyncId, true, 10, 1000, new ModuleSettings("admin", "pw", ModuleName.Light),
                JsonConvert.SerializeObject(new FileSystemFaceSyncSettings(personsFolder)), FileSystemFaceSyncSettings.SystemId, null);
            var settings = new ServerSettings
            {
                IsExternalSystemDataSynchronizationEnabled = true,
                ExternalSystemDataSynchronizationSettingsJsonString = SynchronizationSettings.SerializeSettings(new List<SynchronizationSettings> { synchronization })
            };
            File.WriteAllText(Path.Combine(server.DataFolder, "ServerSettings.json"), JsonConvert.SerializeObject(settings));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FolderFaceSource.dll"), Path.Combine(server.Settings.PluginsFolder, "FolderFaceSource.dll"));
        }
        return server.Start();
    }

    private static T Get<T>(TestServer server, string pathAndQuery)
    {
        using (var client = new HttpClient())
        {
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes("admin:pw")));
            return JsonConvert.DeserializeObject<T>(client.GetStringAsync(server.Url + pathAndQuery).Result);
        }
    }

    private static void WaitFor(Func<bool> condition, string what)
    {
        if (!SpinWait.SpinUntil(condition, 30000))
        {
            throw new TimeoutException("Waited in vain for " + what);
        }
    }

    private static void WritePersons(string folder, object groups, object persons)
    {
        File.WriteAllText(Path.Combine(folder, "persons.json"), JsonConvert.SerializeObject(new { groups, persons }));
    }

    [Fact]
    public void TheServersSynchronizationFillsItsFaceDatabaseAndARemovalAndARenameFollowOnTheNextRun()
    {
        string folder = Path.Combine(Path.GetTempPath(), "persons-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        File.WriteAllBytes(Path.Combine(folder, "oneil.jpg"), FaceDatabaseSetup.Photo(Color.White, Color.SaddleBrown, 30, 40));
        File.WriteAllBytes(Path.Combine(folder, "brown.jpg"), FaceDatabaseSetup.Photo(Color.Navy, Color.Yellow, 50, 10));
        var oneil = new { id = "p1", firstName = "Name", secondName = "O'Neil", groups = new[] { "g1" }, photos = new[] { "oneil.jpg" } };
        WritePersons(folder, new[] { new { id = "g1", name = "Staff", color = "FF00AA00", intercept = false } },
            new object[] { oneil, new { id = "p2", firstName = "Name", secondName = "Brown", photos = new[] { "brown.jpg" } }, new { id = "p3", firstName = "No", secondName = "Photo" } });

        using (TestServer server = StartServer(folder))
        {
            WaitFor(() => Get<FacesPortion>(server, "/api/faces?module=light").TotalCount == 2, "the persons with photos");
            GroupSummaryDescription group = Get<FacesGroupsPortion>(server, "/api/faces-groups?module=light").Groups.Single();
            Assert.Equal(("g1", "Staff", OutsideSystem.SystemId), (group.ExternalId, group.Name, group.ExternalSystemId));
            Guid oneilId = Get<FacesPortion>(server, "/api/faces?module=light").Faces.Single(face => face.ExternalId == "p1").Id;
            var detailed = Get<DetailedFaceDescription>(server, "/api/faces/" + oneilId + "?module=light");
            Assert.Equal(new[] { group.Id }, detailed.Groups);
            Assert.Equal(Convert.ToBase64String(File.ReadAllBytes(Path.Combine(folder, "oneil.jpg"))), detailed.Photos.Single());

            WritePersons(folder, new object[0], new[] { new { oneil.id, oneil.firstName, secondName = "Smith", groups = new string[0], oneil.photos } });
            WaitFor(() => Get<FacesPortion>(server, "/api/faces?module=light").Faces.Select(face => face.SecondName).SequenceEqual(new[] { "Smith" }), "the removal and the rename");
            Assert.Empty(Get<FacesGroupsPortion>(server, "/api/faces-groups?module=light").Groups);
            Assert.Equal(oneilId, Get<FacesPortion>(server, "/api/faces?module=light").Faces.Single().Id);
        }
    }

    [Fact]
    public async Task AnUnreachableFaceModuleOrOutsideSystemIsReportedAndTriedAgain()
    {
        var outside = new OutsideSystem();
        outside.Persons.Add(new ExternalPersonDescriptionWithPhoto("p1", "Name", "Brown", "", null, OutsideSystem.SystemId, null,
            new List<string> { Convert.ToBase64String(FaceDatabaseSetup.Photo(Color.White, Color.SaddleBrown, 30, 40)) }));
        var status = new SyncStatusReporter();
        using (TestServer server = StartServer())
        {
            var closedModule = new SettingsLoader($"http://127.0.0.1:{TestServer.FreePort()}/", new ModuleSettings("admin", "pw", ModuleName.Light), FileSystemFaceSyncSettings.SystemId);
            var wrongAccount = new SettingsLoader(server.Url, new ModuleSettings("admin", "wrong", ModuleName.Light), FileSystemFaceSyncSettings.SystemId);
            var module = new SettingsLoader(server.Url, new ModuleSettings("admin", "pw", ModuleName.Light), FileSystemFaceSyncSettings.SystemId);

            Assert.Equal(SynchronizationStatus.ErrorConnectingToModule, await FirstFailure(closedModule, outside, status));
            Assert.Equal(SynchronizationStatus.ErrorConnectingToModule, await FirstFailure(wrongAccount, outside, status));
            outside.ConnectionFailure = new ExternalSystemConnectionException("down");
            Assert.Equal(SynchronizationStatus.ErrorConnectingToExternalSystem, await FirstFailure(module, outside, status));
            outside.ConnectionFailure = new InvalidOperationException("broken");
            Assert.Equal(SynchronizationStatus.CompletedWithErrors, await FirstFailure(module, outside, status));
            Assert.Equal(0, Get<FacesPortion>(server, "/api/faces?module=light").TotalCount);
        }
    }

    /// <summary>The status after the first attempt of a run; the run is stopped while it waits to try again.</summary>
    private static async Task<SynchronizationStatus> FirstFailure(SettingsLoader loader, OutsideSystem outside, SyncStatusReporter status)
    {
        using (var stop = new CancellationTokenSource())
        using (var synchronizer = new ExternalFaceSynchronizer(new McLogManager(null), loader, outside, status, 10, SyncId, "{}"))
        {
            Task run = synchronizer.SynchronizeAsync(stop.Token);
            SpinWait.SpinUntil(() => run.IsCompleted || (status.GetSyncStatus(SyncId).Status != SynchronizationStatus.Unknown && status.GetSyncStatus(SyncId).Status != SynchronizationStatus.InProgress), 10000);
            stop.Cancel();
            try { await run; } catch (OperationCanceledException) { }
            return status.GetSyncStatus(SyncId).Status;
        }
    }
}
