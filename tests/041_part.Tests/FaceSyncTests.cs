using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ExternalSystemDataSync.Common;
using ExternalSystemDataSync.Settings;
using ExternalSystemDataSync.SyncStatus;
using Gardalor;
using Gardalor.Config;
using Gardalor.ClientServer;
using Gardalor.ExternalSystemSync;
using Newtonsoft.Json;
using Xunit;

/// <summary>An outside system's persons and groups, in memory.</summary>
internal class OutsideSystem : IExternalFaceProvider, IExternalFaceProviderFactory
{
    public static readonly string SystemId = FileSystemFaceSyncSettings.SystemId.ToString();
    public readonly List<ExternalGroupDescriptionWithColor> Groups = new List<ExternalGroupDescriptionWithColor>();
    public readonly List<ExternalPersonDescriptionWithPhoto> Persons = new List<ExternalPersonDescriptionWithPhoto>();
    public Exception ConnectionFailure;
    public string SettingsSeen;

    public Task<IExternalFaceProvider> CreateConnectionAsync(string settingsJsonString, Guid synchronizationId)
    {
        SettingsSeen = settingsJsonString;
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

    public static ExternalPersonDescriptionWithPhoto Person(string id, string surname, params string[] groups) =>
        new ExternalPersonDescriptionWithPhoto(id, "Name", surname, "", null, SystemId, groups.ToList(), new List<string> { Convert.ToBase64String(new byte[] { 1, 2, 3 }) });
}

public class FaceSyncTests : IDisposable
{
    private static readonly Guid SyncId = Guid.NewGuid();
    private readonly int _port = FreePort();
    private readonly FaceModuleServer _module;
    private readonly OutsideSystem _outside = new OutsideSystem();

    public FaceSyncTests()
    {
        _module = new FaceModuleServer($"http://127.0.0.1:{_port}/", "api", "pw", null);
        _module.Start();
        _outside.Groups.Add(new ExternalGroupDescriptionWithColor("g1", "Staff", false, OutsideSystem.SystemId, "FF00AA00"));
        _outside.Persons.Add(OutsideSystem.Person("p1", "O'Neil", "g1"));
        _outside.Persons.Add(OutsideSystem.Person("p2", "Brown"));
        _outside.Persons.Add(new ExternalPersonDescriptionWithPhoto("p3", "No", "Photo", "", null, OutsideSystem.SystemId, null, null));
    }

    public void Dispose() => _module.Dispose();

    private static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>The server's synchronization service, started as the server starts it, with the given server settings.</summary>
    private ExternalFaceSyncService StartServerSync(int apiPort, out SyncStatusReporter status)
    {
        var synchronization = new SynchronizationSettings(SyncId, true, 1, 60000, new ModuleSettings("api", "pw", ModuleName.Light),
            JsonConvert.SerializeObject(new FileSystemFaceSyncSettings("persons")), FileSystemFaceSyncSettings.SystemId, null);
        GlobalSettings.ServerSettings = new ServerSettings
        {
            IsExternalSystemDataSynchronizationEnabled = true,
            ExternalSystemDataSynchronizationSettingsJsonString = SynchronizationSettings.SerializeSettings(new List<SynchronizationSettings> { synchronization })
        };
        var pluginHost = new PluginHost(new McLogManager(null), null);
        pluginHost.RegisterExternalFaceProviderFactory(FileSystemFaceSyncSettings.SystemId, _outside);
        var startSettings = new ServerStartSettings { Address = "127.0.0.1", Port = apiPort, PluginsFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) };
        status = new SyncStatusReporter();
        var service = new ExternalFaceSyncService(new ServerPlugins(pluginHost, startSettings), pluginHost, new VideoServerProvider(null), startSettings, status);
        service.Start();
        return service;
    }

    private static void WaitFor(Func<bool> condition)
    {
        for (int i = 0; i < 200 && !condition(); i++) Thread.Sleep(50);
    }

    [Fact]
    public void TheServerCopiesTheOutsidePersonsWithPhotosAndTheirGroupsIntoTheFaceModule()
    {
        ExternalFaceSyncService service = StartServerSync(_port, out SyncStatusReporter status);
        try
        {
            WaitFor(() => status.GetSyncStatus(SyncId).Status == SynchronizationStatus.SuccessfullyCompleted);

            var group = _module.Groups["light"].Single();
            Assert.Equal(("g1", "Staff", "FF00AA00", OutsideSystem.SystemId), (group.ExternalId, group.Name, group.Color, group.ExternalSystemId));
            var faces = _module.Faces["light"].OrderBy(f => f.ExternalId).ToList();
            Assert.Equal(new[] { "p1", "p2" }, faces.Select(f => f.ExternalId));
            Assert.Equal(new[] { group.Id }, faces[0].Groups);
            Assert.Equal("AQID", faces[0].Photos.Single());
            Assert.Equal("{\"Path\":\"persons\"}", _outside.SettingsSeen);
            // Group and two persons taken; the person without a photo skipped.
            Assert.Equal(3, status.GetSyncStatus(SyncId).SuccessCount);
            Assert.Equal(1, status.GetSyncStatus(SyncId).FailedCount);
        }
        finally
        {
            service.Stop();
        }
    }

    [Fact]
    public async Task PersonsAndGroupsGoneFromTheOutsideSystemLeaveTheFaceModuleAndChangesAreWritten()
    {
        var status = new SyncStatusReporter();
        var loader = new SettingsLoader($"http://127.0.0.1:{_port}", new ModuleSettings("api", "pw", ModuleName.Light), FileSystemFaceSyncSettings.SystemId);
        using (var synchronizer = new ExternalFaceSynchronizer(new McLogManager(null), loader, _outside, status, 10, SyncId, "{}"))
        {
            await synchronizer.SynchronizeAsync(CancellationToken.None);
            _outside.Persons.RemoveAll(p => p.ExternalId == "p2");
            _outside.Groups.Clear();
            _outside.Persons[0] = OutsideSystem.Person("p1", "Smith");

            await synchronizer.SynchronizeAsync(CancellationToken.None);
        }

        Assert.Empty(_module.Groups["light"]);
        var face = _module.Faces["light"].Single();
        Assert.Equal(("p1", "Smith"), (face.ExternalId, face.SecondName));
        Assert.Empty(face.Groups);
        Assert.Equal(SynchronizationStatus.SuccessfullyCompleted, status.GetSyncStatus(SyncId).Status);
    }

    [Fact]
    public async Task AnUnreachableFaceModuleOrOutsideSystemIsReportedAndTriedAgain()
    {
        var status = new SyncStatusReporter();
        var closedModule = new SettingsLoader($"http://127.0.0.1:{FreePort()}/", new ModuleSettings("api", "pw", ModuleName.Light), FileSystemFaceSyncSettings.SystemId);
        var wrongAccount = new SettingsLoader($"http://127.0.0.1:{_port}/", new ModuleSettings("api", "wrong", ModuleName.Light), FileSystemFaceSyncSettings.SystemId);

        var module = new SettingsLoader($"http://127.0.0.1:{_port}/", new ModuleSettings("api", "pw", ModuleName.Light), FileSystemFaceSyncSettings.SystemId);

        Assert.Equal(SynchronizationStatus.ErrorConnectingToModule, await FirstFailure(closedModule, status));
        Assert.Equal(SynchronizationStatus.ErrorConnectingToModule, await FirstFailure(wrongAccount, status));
        _outside.ConnectionFailure = new ExternalSystemConnectionException("down");
        Assert.Equal(SynchronizationStatus.ErrorConnectingToExternalSystem, await FirstFailure(module, status));
        _outside.ConnectionFailure = new InvalidOperationException("broken");
        Assert.Equal(SynchronizationStatus.CompletedWithErrors, await FirstFailure(module, status));
        Assert.False(_module.Faces.ContainsKey("light"));
    }

    /// <summary>The status after the first attempt of a run; the run is stopped while it waits to try again.</summary>
    private async Task<SynchronizationStatus> FirstFailure(SettingsLoader loader, SyncStatusReporter status)
    {
        using (var stop = new CancellationTokenSource())
        using (var synchronizer = new ExternalFaceSynchronizer(new McLogManager(null), loader, _outside, status, 10, SyncId, "{}"))
        {
            Task run = synchronizer.SynchronizeAsync(stop.Token);
            WaitFor(() => run.IsCompleted || (status.GetSyncStatus(SyncId).Status != SynchronizationStatus.Unknown && status.GetSyncStatus(SyncId).Status != SynchronizationStatus.InProgress));
            stop.Cancel();
            try { await run; } catch (OperationCanceledException) { }
            return status.GetSyncStatus(SyncId).Status;
        }
    }
}
