using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Gardalor;
using Moq;
using PlateRecognition.Client;
using PlateRecognition.Client.Common;
using PlateRecognition.Client.ImportExport;
using PlateRecognition.Commands;
using PlateRecognition.Common;
using Xunit;

namespace PlateRecognition.Client.Tests
{
    public class CarDatabaseTests
    {
        private static readonly Guid Gate = Guid.NewGuid();
        private readonly List<CarGroup> _serverGroups = new List<CarGroup>();
        private readonly List<CarRecord> _serverRecords = new List<CarRecord>();
        private readonly List<object> _commands = new List<object>();
        private Func<object, CarCommandResult> _failure = command => null;
        private readonly PlateDatabaseClientCache _cache;
        private readonly CarDatabaseRemoteProvider _provider;

        public CarDatabaseTests()
        {
            PlateRecognitionCommon.Logger = new McLogManager(null);
            var channel = new Mock<IChannelDescription>();
            channel.Setup(c => c.Id).Returns(Gate);
            channel.Setup(c => c.AttachedAnalysts).Returns(new List<Guid> { CarUtils.AnalystVitId });
            var root = new Mock<ISecObjectDescription>();
            root.Setup(r => r.GetAllChildrenChannelDescriptions()).Returns(new[] { channel.Object });
            var config = new Mock<IPluginsConfigReader>();
            config.Setup(c => c.RootSecObjectDescription).Returns(root.Object);
            var toolSet = new Mock<IPluginClientToolSet>();
            toolSet.Setup(t => t.ConfigReader).Returns(config.Object);
            toolSet.Setup(t => t.SendChannelsCommand(CarUtils.AnalystVitId, It.Is<List<Guid>>(l => l.Single() == Gate), It.IsAny<object>()))
                .Returns((Guid plugin, List<Guid> channels, object command) => new Dictionary<Guid, object> { { Gate, Answer(command) } });
            var description = new PlateDatabaseDescription(CarUtils.AnalystVitId, Guid.NewGuid(), Gate, "System - Server");
            _provider = new CarDatabaseRemoteProvider(description, toolSet.Object);
            _cache = new PlateDatabaseClientCache(description);
        }

        /// <summary>
        /// The plug-in's server side as these commands expect it: a car database in memory.
        /// </summary>
        private object Answer(object command)
        {
            _commands.Add(command);
            CarCommandResult failure = _failure(command);
            if (failure != null)
            {
                return failure;
            }

            switch (command)
            {
                case GetGroupsCommand _: return new GetGroupsCommandResult(_serverGroups.ToArray());
                case GetRecordsComand _: return new GetRecordsComandResult(_serverRecords.ToArray());
                case AddGroupCommand add: _serverGroups.Add(add.CarGroup); break;
                case UpdateGroupCommand update: _serverGroups.RemoveAll(g => g.Id == update.Group.Id); _serverGroups.Add(update.Group); break;
                case AddRecordCommand add: _serverRecords.Add(add.CarRecord); break;
                case UpdateRecordCommand update: _serverRecords.RemoveAll(r => r.Id == update.CarRecord.Id); _serverRecords.Add(update.CarRecord); break;
                case RemoveRecordCommand remove: _serverRecords.RemoveAll(r => r.Id == remove.CarRecord.Id); break;
            }

            return new CarCommandResult();
        }

        [Fact]
        public async Task TheCacheLoadsTheServersDatabaseAndSendsEachEditBeforeKeepingIt()
        {
            var staff = new CarGroup(Guid.NewGuid(), "Staff", 0x00FF00);
            _serverGroups.Add(staff);
            _serverRecords.Add(new CarRecord { LicensePlateNumber = "a 123 bc", Groups = { staff } });

            await _cache.InitializeAsync(_provider);
            var added = new CarRecord { LicensePlateNumber = "X777XX" };
            await _cache.AddRecordAsync(added);
            staff.Name = "Employees";
            await _cache.UpdateGroupAsync(staff);

            Assert.Equal(new[] { "A123BC", "X777XX" }, (await _cache.GetRecordsDictAsync()).Keys.OrderBy(k => k));
            Assert.Equal("Employees", (await _cache.GetGroupsAsync()).Single().Name);
            Assert.Contains(added, _serverRecords);
            Assert.Equal(4, _commands.Count);
        }

        [Fact]
        public async Task AFailedCommandOrAMissingLicenceThrowsAndLeavesTheCacheAsItWas()
        {
            await _cache.InitializeAsync(_provider);
            var record = new CarRecord { LicensePlateNumber = "B1" };

            _failure = command => new CarCommandResult(isCommandFail: true);
            await Assert.ThrowsAsync<CarCommandProcessingException>(() => _cache.AddRecordAsync(record));
            _failure = command => new CarCommandResult(true, isModuleLoadingFail: true);
            await Assert.ThrowsAsync<CarCommandLicenseException>(() => _cache.AddRecordAsync(record));
            _failure = command => new GetGroupsCommandResult(new CarGroup[0]);
            await Assert.ThrowsAsync<InvalidCastException>(() => _provider.GetRecordsAsync());

            Assert.Empty(await _cache.GetRecordsAsync());
            Assert.Empty(_serverRecords);
        }

        [Fact]
        public async Task TheExportedFileImportsBackIntoAnotherDatabaseWithItsGroups()
        {
            var staff = new CarGroup(Guid.NewGuid(), "Staff", 255, true, false);
            _serverGroups.Add(staff);
            _serverRecords.Add(new CarRecord { LicensePlateNumber = "A123BC", CarOwnerSecondName = "Smith", CarModel = "Lada", AdditionalInfo = "Gate pass; night", Groups = { staff } });
            await _cache.InitializeAsync(_provider);
            string file = Path.GetTempFileName();

            var exporter = new CarDatabaseExporter(_cache);
            SetFile(exporter, file);
            Assert.True(await exporter.ExportAsync());
            _serverGroups.Clear();
            _serverRecords.Clear();
            var emptyCache = new PlateDatabaseClientCache(_provider.PlateDatabaseDescription);
            await emptyCache.InitializeAsync(_provider);
            var importer = new CarDatabaseImporter(emptyCache);
            SetFile(importer, file);

            Assert.True(await importer.ImportAsync());
            CarGroup group = _serverGroups.Single();
            Assert.Equal(("Staff", 255, true, false), (group.Name, group.Color, group.Intercept, group.OpenBarrier));
            CarRecord car = _serverRecords.Single();
            Assert.Equal(("A123BC", "Smith", "Lada", "Gate pass, night"), (car.LicensePlateNumber, car.CarOwnerSecondName, car.CarModel, car.AdditionalInfo));
            Assert.Equal(group.Id, car.Groups.Single().Id);
        }

        [Fact]
        public async Task AShortRowStopsTheImportWithoutAddingAnyCar()
        {
            await _cache.InitializeAsync(_provider);
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "A1;;Smith;John;;;;;;Lada;red;Staff;;;", "B2;;too;short" });
            var importer = new CarDatabaseImporter(_cache);
            SetFile(importer, file);

            Assert.True(await importer.ImportAsync());

            Assert.Empty(_serverRecords);
            Assert.Equal("Staff", _serverGroups.Single().Name);
        }

        private static void SetFile(object importerOrExporter, string file)
        {
            importerOrExporter.GetType().GetField("_fullPathFileName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(importerOrExporter, file);
        }
    }
}
