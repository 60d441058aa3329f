using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FaceRecognition.Client.Common;
using FaceRecognition.Client.FaceDatabase;
using FaceRecognition.Commands;
using FaceRecognition.Common;
using Gardalor;
using Xunit;

namespace FaceRecognition.Client.Tests
{
    public class FaceDatabaseTests
    {
        private readonly FaceSystem _system = new FaceSystem();

        /// <summary>The client loads the plug-in as it loads every plug-in: what it registers is the face client's.</summary>
        [Fact]
        public void TheClientsPluginHostRegistersTheFaceSettingsReportsAndDatabaseEntries()
        {
            var host = new PluginHost(new McLogManager(null), null);
            host.LoadPlugins(new[] { typeof(FaceContext).Assembly });

            Assert.Equal(new[] { "CompleteClient", "LightClient", "VisitorStatisticsClient" }, host.AnalystClients.Select(t => t.Name));
            Assert.Equal(new[] { "CompleteFaceReport", "LightFaceReport", "VisitorsReport" }, host.Reports.Select(t => t.Name));
            Assert.Equal(3, host.ClientMenuItems.Count);
            Assert.True(new CompleteFaceDatabaseToolPanelButton().HasActivePlugins(_system.ToolSet));
            Assert.False(new VisitorFaceDatabaseToolPanelButton().HasActivePlugins(_system.ToolSet));
            _system.Rights.Setup(r => r.CanUseDatabase).Returns(false);
            Assert.False(new LightFaceDatabaseToolPanelButton().HasActivePlugins(_system.ToolSet));
        }

        [Fact]
        public async Task TheCacheLoadsTheServersDatabaseAndARecordsEditWithItsPhotosIsStored()
        {
            FaceGroup staff = _system.AddGroup("Staff");
            FaceRecord smith = _system.AddPerson("Smith", "John", staff);
            var provider = new FaceDatabaseRemoteProvider(ClientFaceUtils.CompleteAnalystId, _system.ToolSet, Guid.Empty);
            var cache = new FaceDatabaseClientCache(provider.FaceDatabaseDescription);
            await cache.InitializeAsync(provider);

            await cache.UpdateGroupsAsync(new List<FaceGroup> { new FaceGroup(staff.Id, "", "Employees", staff.Color, true, "") });

            var record = new FaceDatabaseRecordVm(cache, smith, await cache.GetGroupsAsync(), null, true);
            await record.PhotosLoading;
            record.SecondName = "Smyth";
            record.ChangeMembershipInGroups(new[] { staff.Id }, false);
            await cache.UpdateRecordAsync(record.GetRecord(), record.GetFacePatterns(), record.Indices);

            Assert.Equal("Employees", _system.Groups.Single().Name);
            Assert.Equal("Smyth", _system.Records[smith.Id].LastName);
            Assert.Empty(_system.Records[smith.Id].Groups);
            Assert.Single(_system.Patterns[smith.Id].Array);
            Assert.Equal("Smyth", (await cache.GetRecordsAsync())[smith.Id].LastName);
            Assert.True(await cache.IsAllFacesRecognizable(smith.Id));
        }

        [Fact]
        public async Task AFailedCommandOrAMissingModuleThrowsItsOwnErrorAndLeavesTheCacheAsItWas()
        {
            var provider = new FaceDatabaseRemoteProvider(ClientFaceUtils.LightAnalystId, _system.ToolSet, Guid.Empty);
            var cache = new FaceDatabaseClientCache(provider.FaceDatabaseDescription);
            await cache.InitializeAsync(provider);
            var group = new FaceGroup(Guid.NewGuid(), "", "Guests", 0, false, "");

            _system.Failure = command => new FaceCommandResult(isCommandFail: true, errorMessage: "disk full");
            Assert.Equal("disk full", (await Assert.ThrowsAsync<FaceCommandProcessingException>(() => cache.AddGroupsAsync(new List<FaceGroup> { group }))).Message);
            _system.Failure = command => new FaceCommandResult(isModuleLoadingFail: true);
            await Assert.ThrowsAsync<FaceCommandLicenseException>(() => cache.AddGroupsAsync(new List<FaceGroup> { group }));
            Assert.Throws<ArgumentException>(() => new FaceDatabaseRemoteProvider(Guid.NewGuid(), _system.ToolSet, Guid.Empty));

            Assert.Empty(await cache.GetGroupsAsync());
        }
    }
}
