using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Gardalor;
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
        private readonly PlateSystem _system = new PlateSystem();
        private readonly PlateDatabaseClientCache _cache;
        private readonly CarDatabaseRemoteProvider _provider;

        public CarDatabaseTests()
        {
            var description = new PlateDatabaseDescription(CarUtils.AnalystVitId, Guid.NewGuid(), _system.Entry, "System - Server");
            _provider = new CarDatabaseRemoteProvider(description, _system.ToolSet);
            _cache = new PlateDatabaseClientCache(description);
        }

        [Fact]
        public async Task TheCacheLoadsTheServersDatabaseAndSendsEachEditBeforeKeepingIt()
        {
            var staff = new CarGroup(Guid.NewGuid(), "Staff", 0x00FF00);
            _system.Groups.Add(staff);
            _system.Records.Add(new CarRecord { LicensePlateNumber = "a 123 bc", Groups = { staff } });

            await _cache.InitializeAsync(_provider);
            var added = new CarRecord { LicensePlateNumber = "X777XX" };
            await _cache.AddRecordAsync(added);
            staff.Name = "Employees";
            await _cache.UpdateGroupAsync(staff);

            Assert.Equal(new[] { "A123BC", "X777XX" }, (await _cache.GetRecordsDictAsync()).Keys.OrderBy(k => k));
            Assert.Equal("Employees", (await _cache.GetGroupsAsync()).Single().Name);
            Assert.Contains(added, _system.Records);
            Assert.Equal(4, _system.Commands.Count);
        }

        [Fact]
        public async Task AFailedCommandOrAMissingLicenceThrowsAndLeavesTheCacheAsItWas()
        {
            await _cache.InitializeAsync(_provider);
            var record = new CarRecord { LicensePlateNumber = "B1" };

            _system.Failure = command => new CarCommandResult(isCommandFail: true);
            await Assert.ThrowsAsync<CarCommandProcessingException>(() => _cache.AddRecordAsync(record));
            _system.Failure = command => new CarCommandResult(true, isModuleLoadingFail: true);
            await Assert.ThrowsAsync<CarCommandLicenseException>(() => _cache.AddRecordAsync(record));
            _system.Failure = command => new GetGroupsCommandResult(new CarGroup[0]);
            await Assert.ThrowsAsync<InvalidCastException>(() => _provider.GetRecordsAsync());

            Assert.Empty(await _cache.GetRecordsAsync());
            Assert.Empty(_system.Records);
        }

        [Fact]
        public async Task TheExportedFileImportsBackIntoAnotherDatabaseWithItsGroups()
        {
            var staff = new CarGroup(Guid.NewGuid(), "Staff", 255, true, false);
            _system.Groups.Add(staff);
            _system.Records.Add(new CarRecord { LicensePlateNumber = "A123BC", CarOwnerSecondName = "Smith", CarModel = "Lada", AdditionalInfo = "Gate pass; night", Groups = { staff } });
            await _cache.InitializeAsync(_provider);
            string file = Path.GetTempFileName();

            var exporter = new CarDatabaseExporter(_cache);
            SetFile(exporter, file);
            Assert.True(await exporter.ExportAsync());
            _system.Groups.Clear();
            _system.Records.Clear();
            var emptyCache = new PlateDatabaseClientCache(_provider.PlateDatabaseDescription);
            await emptyCache.InitializeAsync(_provider);
            var importer = new CarDatabaseImporter(emptyCache);
            SetFile(importer, file);

            Assert.True(await importer.ImportAsync());
            CarGroup group = _system.Groups.Single();
            Assert.Equal(("Staff", 255, true, false), (group.Name, group.Color, group.Intercept, group.OpenBarrier));
            CarRecord car = _system.Records.Single();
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

            Assert.Empty(_system.Records);
            Assert.Equal("Staff", _system.Groups.Single().Name);
        }

        private static void SetFile(object importerOrExporter, string file)
        {
            importerOrExporter.GetType().GetField("_fullPathFileName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(importerOrExporter, file);
        }
    }
}
