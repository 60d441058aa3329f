using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FirebirdSql.Data.FirebirdClient;
using Gardalor;
using PlateRecognition.Client;
using PlateRecognition.Client.Common;
using PlateRecognition.Client.ImportExport;
using PlateRecognition.Commands;
using PlateRecognition.Common;
using Server.Tests;
using Xunit;

namespace PlateRecognition.Client.Tests
{
    public class CarDatabaseTests : IDisposable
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

        public void Dispose()
        {
            _system.Dispose();
        }

        /// <summary>The car database window's edits, as its provider sends them to the channel's analyst.</summary>
        [Fact]
        public async Task TheChannelsAnalystOnTheServerKeepsTheGroupsAndCarsTheClientAddsChangesAndRemoves()
        {
            var staff = new CarGroup(Guid.NewGuid(), "Staff", 0x00FF00, true, false);
            var car = new CarRecord { LicensePlateNumber = "A 123 BC", CarOwnerSecondName = "Smith", CarModel = "Lada", Groups = { staff } };

            await _provider.AddGroupAsync(staff);
            await _provider.AddRecordAsync(car);
            staff.Name = "Employees";
            await _provider.UpdateGroupAsync(staff);
            car.CarColor = "red";
            await _provider.UpdateRecordAsync(car);
            CarRecord kept = (await _provider.GetRecordsAsync()).Single();
            CarGroup keptGroup = (await _provider.GetGroupsAsync()).Single();

            Assert.Equal((car.Id, "A 123 BC", "Smith", "Lada", "red"), (kept.Id, kept.LicensePlateNumber, kept.CarOwnerSecondName, kept.CarModel, kept.CarColor));
            Assert.Equal((staff.Id, "Employees", true), (keptGroup.Id, keptGroup.Name, keptGroup.Intercept));
            Assert.Equal("Employees", kept.Groups.Single().Name);

            await _provider.RemoveGroupAsync(staff);
            Assert.Empty((await _provider.GetRecordsAsync()).Single().Groups);
            await _provider.RemoveRecordAsync(car);
            Assert.Empty(await _provider.GetRecordsAsync());
            Assert.Empty(await _provider.GetGroupsAsync());
        }

        [Fact]
        public async Task TheCacheLoadsTheServersDatabaseAndSendsEachEditBeforeKeepingIt()
        {
            CarGroup staff = _system.AddGroup("Staff");
            _system.AddCar("a 123 bc", "Smith", staff);

            await _cache.InitializeAsync(_provider);
            var added = new CarRecord { LicensePlateNumber = "X777XX" };
            await _cache.AddRecordAsync(added);
            staff.Name = "Employees";
            await _cache.UpdateGroupAsync(staff);

            Assert.Equal(new[] { "A123BC", "X777XX" }, (await _cache.GetRecordsDictAsync()).Keys.OrderBy(k => k));
            Assert.Equal("Employees", (await _cache.GetGroupsAsync()).Single().Name);
            Assert.Contains(added.Id, _system.Records.Select(r => r.Id));
            Assert.Equal("Employees", _system.Groups.Single().Name);
        }

        /// <summary>The server's car database refuses the car: its plate is longer than the plate column.</summary>
        [Fact]
        public async Task AFailedEditThrowsAndLeavesTheCacheAsItWas()
        {
            await _cache.InitializeAsync(_provider);

            await Assert.ThrowsAsync<CarCommandProcessingException>(() => _cache.AddRecordAsync(new CarRecord { LicensePlateNumber = new string('B', 65) }));
            Assert.Empty(await _cache.GetRecordsAsync());
        }

        /// <summary>Without a dedicated database server the cars are in the data folder's Firebird database.</summary>
        [Fact]
        public void CarsKeptWithoutADedicatedServerOutlastTheServersRestart()
        {
            CarGroup staff = _system.AddGroup("Staff");
            CarRecord car = _system.AddCar("A123BC", "Smith", staff);

            _system.RestartServer();

            CarRecord kept = _system.Records.Single();
            Assert.Equal((car.Id, "A123BC", "Staff"), (kept.Id, kept.LicensePlateNumber, kept.Groups.Single().Name));
            Assert.True(File.Exists(Path.Combine(_system.DataFolder, "AutoVPRS", "Vit.fdb")));
        }

        [Fact]
        public async Task ACommandFailsWhenTheDedicatedDatabaseServerCantBeReached()
        {
            _system.General.IsDedicated = true;
            _system.General.Port = TestServer.FreePort();

            await Assert.ThrowsAsync<CarCommandProcessingException>(() => _provider.AddRecordAsync(new CarRecord { LicensePlateNumber = "B1" }));
            await Assert.ThrowsAsync<CarCommandProcessingException>(() => _provider.GetRecordsAsync());
        }

        /// <summary>
        /// The system's one car database on the dedicated database server that the general settings name
        /// by default (127.0.0.1:3050, see PlateSystem.DatabaseServerPassword), which the test drops at its end.
        /// </summary>
        [Fact]
        public async Task OnADedicatedServerTheSystemsDatabaseKeepsTheGroupsAndCars()
        {
            _system.General.IsDedicated = true;
            _system.General.Password = PlateSystem.DatabaseServerPassword;
            _system.EntrySettings.DbId = "test" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var staff = new CarGroup(Guid.NewGuid(), "Staff", 255);
            var car = new CarRecord { LicensePlateNumber = "A123BC", CarOwnerSecondName = "Smith", AdditionalInfo = "Gate pass", Groups = { staff } };
            try
            {
                await _provider.AddGroupAsync(staff);
                await _provider.AddRecordAsync(car);
                staff.Name = "Employees";
                await _provider.UpdateGroupAsync(staff);
                CarRecord kept = (await _provider.GetRecordsAsync()).Single();

                Assert.Equal((car.Id, "A123BC", "Smith", "Gate pass"), (kept.Id, kept.LicensePlateNumber, kept.CarOwnerSecondName, kept.AdditionalInfo));
                Assert.Equal((staff.Id, "Employees", 255), (kept.Groups.Single().Id, kept.Groups.Single().Name, kept.Groups.Single().Color));
                await _provider.RemoveRecordAsync(car);
                await _provider.RemoveGroupAsync(staff);
                Assert.Empty(await _provider.GetRecordsAsync());
                Assert.Empty(await _provider.GetGroupsAsync());
            }
            finally
            {
                FbConnection.ClearAllPools();
                FbConnection.DropDatabase(new FbConnectionStringBuilder { DataSource = "127.0.0.1", Port = 3050, UserID = "SYSDBA", Password = _system.General.Password,
                    Database = "Vit_" + _system.EntrySettings.DbId + ".fdb", Pooling = false }.ToString());
            }
        }

        [Fact]
        public async Task TheExportedFileImportsBackIntoAnotherDatabaseWithItsGroups()
        {
            var staff = new CarGroup(Guid.NewGuid(), "Staff", 255, true, false);
            await _provider.AddGroupAsync(staff);
            await _provider.AddRecordAsync(new CarRecord { LicensePlateNumber = "A123BC", CarOwnerSecondName = "Smith", CarModel = "Lada", AdditionalInfo = "Gate pass; night", Groups = { staff } });
            await _cache.InitializeAsync(_provider);
            string file = Path.GetTempFileName();

            var exporter = new CarDatabaseExporter(_cache);
            SetFile(exporter, file);
            Assert.True(await exporter.ExportAsync());
            var exitDatabase = new CarDatabaseRemoteProvider(_system.ToolSet, CarUtils.AnalystAutoMarshalId, _system.Exit);
            var emptyCache = new PlateDatabaseClientCache(exitDatabase.PlateDatabaseDescription);
            await emptyCache.InitializeAsync(exitDatabase);
            var importer = new CarDatabaseImporter(emptyCache);
            SetFile(importer, file);

            Assert.True(await importer.ImportAsync());
            CarGroup group = (await exitDatabase.GetGroupsAsync()).Single();
            Assert.Equal(("Staff", 255, true, false), (group.Name, group.Color, group.Intercept, group.OpenBarrier));
            CarRecord car = (await exitDatabase.GetRecordsAsync()).Single();
            Assert.Equal(("A123BC", "Smith", "Lada", "Gate pass, night"), (car.LicensePlateNumber, car.CarOwnerSecondName, car.CarModel, car.AdditionalInfo));
            Assert.Equal(group.Id, car.Groups.Single().Id);
        }

        [Fact]
        public async Task AShortOrBlankRowIsSkippedAndTheOtherCarsImport()
        {
            await _cache.InitializeAsync(_provider);
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "A1;;Smith;John;;;;;;Lada;red;Staff;;;", "B2;;too;short", "C3;;Jones;Ann;;;;;;Kia;blue;Staff;;;", "" });
            var importer = new CarDatabaseImporter(_cache);
            SetFile(importer, file);

            Assert.True(await importer.ImportAsync());

            Assert.Equal(new[] { "A1", "C3" }, _system.Records.Select(r => r.LicensePlateNumber).OrderBy(p => p));
            Assert.Equal("Staff", _system.Groups.Single().Name);
        }

        [Fact]
        public async Task AGroupRowWithoutSoundAndLogColumnsImportsAndACarNamingItInOtherCaseGetsIt()
        {
            await _cache.InitializeAsync(_provider);
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { ";;;;;;;;;;;Guests;1", "A1;;Smith;John;;;;;;Lada;red;guests;;;" });
            var importer = new CarDatabaseImporter(_cache);
            SetFile(importer, file);

            Assert.True(await importer.ImportAsync());

            Assert.Equal("Guests", _system.Records.Single().Groups.Single().Name);
        }

        private static void SetFile(object importerOrExporter, string file)
        {
            importerOrExporter.GetType().GetField("_fullPathFileName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(importerOrExporter, file);
        }
    }
}
