using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AutoVPRSPlugin;
using Gardalor.Analysis;
using GUISDK;
using GUISDK.Helpers;
using Moq;
using PlateRecognition.Client.Common;
using PlateRecognition.Client.Configurator.AutoMarshalSettingsEditor;
using PlateRecognition.Client.Configurator.Common;
using PlateRecognition.Client.Configurator.Common.ParkingZones;
using PlateRecognition.Client.Configurator.ScheduledReports;
using PlateRecognition.Client.Configurator.VitSettingsEditor;
using PlateRecognition.Commands;
using PlateRecognition.Common.Settings.AutoMarshal;
using PlateRecognition.Settings;
using Xunit;
using WindowPluginSettings = Localization.Strings.AutoVPRSPlugin.WindowPluginSettings;

namespace PlateRecognition.Client.Tests
{
    public class SettingsDialogTests : IDisposable
    {
        private readonly PlateSystem _system = new PlateSystem();
        private readonly Mock<ISettingsHost> _host = new Mock<ISettingsHost>();

        public SettingsDialogTests()
        {
            var channelInfo = new Mock<IChannelSettings>();
            channelInfo.Setup(c => c.HostSettings).Returns(_system.Root);
            _host.Setup(h => h.GetChannelSettingsInfo()).Returns(channelInfo.Object);
        }

        public void Dispose()
        {
            _system.Dispose();
        }

        /// <summary>
        /// The required settings' check reads the country templates, whose images need WPF; the
        /// database id is checked first.
        /// </summary>
        [Fact]
        public void TheFirstEnginesDialogRefusesABadDatabaseIdThroughTheProgramsServiceAndGivesBackTheEditedConnection()
        {
            var user = new Mock<IUserInteractiveService>();
            FieldDependenciesInjectorProvider.SetDependenciesInjector(new FieldDependenciesInjector(type => type == typeof(IUserInteractiveService) ? user.Object : null));
            var dialog = new VitSettingsVm(_host.Object, _system.Entry, _system.ToolSet, _system.General, ChannelSettings.GetDefaultSettings());

            dialog.DataBaseSettingsVm.DbId = "gate 1";
            dialog.DataBaseSettingsVm.IpAddress = "db.local";
            dialog.DataBaseSettingsVm.IsDedicated = true;

            Assert.False(dialog.CheckSettings());
            user.Verify(u => u.ShowInfo(Localization.Strings.FaceRecognitionPlugin.SettingsWindow.DbIdInvalidMessage));
            GeneralSettings general = dialog.GetGeneralSettings();
            Assert.Equal(("db.local", true), (general.IpAddress, general.IsDedicated));
        }

        /// <summary>
        /// The dialog asks the server's analyst for the module (the engine's licence refuses here, so it shows
        /// the engine's version as an error); after the import the server's answer holds the file it keeps.
        /// </summary>
        [Fact]
        public async Task TheSecondEnginesDialogShowsTheModuleAndImportsAnEngineFileIntoTheChannelsSettingsAndTheServerKeepsIt()
        {
            _host.Setup(h => h.GetAdditionalInfoFromServer(null)).Returns(() => _system.AskServer(CarUtils.AnalystAutoMarshalId, null));
            var dialog = new AutoMarshalSettingsVm(_host.Object, _system.Entry, _system.ToolSet, AutoMarshalGeneralSettings.GetDefaultSettings(),
                AutoMarshalChannelSettings.GetDefaultSettings());
            bool imported = false;
            dialog.SettingsImported += () => imported = true;
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<Kernel><Models><Model Id='RU'><IsEnabled Value='true'/><Stencils><Stencil Id='s1' Weight='1'/></Stencils></Model></Models>"
                                    + "<VideoChannels><VideoChannel Id='1'><ChannelName Value='cam_" + _system.Entry + "'/>"
                                    + "<ProcessUnit><DecisionMaking><MinDecisionFrames Value='7'/></DecisionMaking></ProcessUnit></VideoChannel></VideoChannels></Kernel>");

            await dialog.Initialize();
            var additional = (AutoMarshalAdditionalSettingsVm)typeof(Configurator.AutoMarshalSettingsEditor.RecognitionSettingsVm)
                .GetField("_additionalSettingsVm", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(dialog.RecognitionSettingsVm);
            Assert.True(additional.ImportSettings(file));
            AutoMarshalChannelSettings channel = dialog.GetChannelSettings();
            var server = (ServerCoreSettings)_host.Object.GetAdditionalInfoFromServer(null);

            Assert.True(dialog.IsErrorOccured);
            Assert.StartsWith("Recar2 ", dialog.PluginVersion);
            Assert.True(imported);
            Assert.Equal(7, channel.MinDecisionFrames);
            Assert.Equal(new[] { "s1" }, channel.CheckedCountries["RU"]);
            Assert.Equal(ModuleState.LicenseFileOrUsbKeyNotFound, server.CoreParameters.ModuleState);
            Assert.Equal(File.ReadAllLines(file), server.SettingsFileLines);
        }

        /// <summary>The server's analyst checks the database server entered (PlateSystem.DatabaseServerPassword) with a right and a wrong password.</summary>
        [Fact]
        public async Task TheDatabaseConnectionIsCheckedByTheServerWithTheValuesEntered()
        {
            _host.Setup(h => h.GetAdditionalInfoFromServer(It.IsAny<CheckRemoteDbConnCommand>()))
                .Returns((object command) => _system.AskServer(CarUtils.AnalystVitId, command));
            var database = new DataBaseSettingsVm(_system.Entry, _system.ToolSet, _system.General, ChannelSettings.GetDefaultSettings(), _host.Object);

            database.Password = PlateSystem.DatabaseServerPassword;
            await database.CheckDbConnectionAsync();
            string signedIn = database.CheckDbResult;
            database.Password = "wrong";
            await database.CheckDbConnectionAsync();

            Assert.Equal(WindowPluginSettings.DbConnectionSuccess, signedIn);
            Assert.Equal(WindowPluginSettings.DbConnectionFailed, database.CheckDbResult);
        }

        [Fact]
        public void AParkingZoneNeedsCamerasOfTheEngineAndTheZonesKeptBecomeTheGeneralSettings()
        {
            _system.AddZone("North");
            var config = _system.ToolSet.ConfigReader;
            var firstEngine = new ParkingZonesSettingsVm(_system.General.ParkingZones, _system.Root, CarUtils.AnalystVitId, _system.General, config);
            var secondEngine = new ParkingZonesSettingsVm(_system.General.ParkingZones, _system.Root, CarUtils.AnalystAutoMarshalId, _system.General, config);
            Assert.False(firstEngine.AreAllPropertiesValid);
            Assert.True(secondEngine.AreAllPropertiesValid);

            firstEngine.Zones.Single().DeleteWorkTimeZoneCommand.Execute(null);
            secondEngine.IsParkingModeEnabled = true;
            var settings = GeneralSettings.GetDefaultSettings();
            secondEngine.UpdateGeneralSettings(settings);

            Assert.True(firstEngine.AreAllPropertiesValid);
            Assert.Equal(("North", true), (settings.ParkingZones.Single().ZoneName, settings.EnableParkingMode));
        }

        /// <summary>The first engine has only the entry camera, so the exit field stays flagged once the entry tree shows its camera.</summary>
        [Fact]
        public void AZoneWhoseExitCameraIsNotOfTheEngineFlagsTheExitField()
        {
            var zone = new ParkingZoneEditorVm(_system.AddZone("North"), _system.Root, CarUtils.AnalystVitId, _system.ToolSet.ConfigReader);

            zone.EntryCamerasString = "Entry";

            Assert.False(zone.AreAllPropertiesValid);
        }

        [Fact]
        public void AScheduledParkingReportNeedsAZone()
        {
            ParkingZoneSettings north = _system.AddZone("North");
            var editor = new ScheduledReportSettingsEditorVm(_system.General.ParkingZones);
            string changed = null;
            editor.SelectedScheduledReportContentTypeChanged += () => changed = editor.SelectedScheduledReportContentType.ToString();

            editor.SelectedScheduledReportContentType = ScheduledReportContentType.ParkingTraffic;
            Assert.False(editor.AreAllPropertiesValid);
            editor.ParkingZones.Single().IsSelected = true;
            var settings = (PlateScheduledReportSettings)editor.GetReportSettings();

            Assert.True(editor.AreAllPropertiesValid);
            Assert.Equal("ParkingTraffic", changed);
            Assert.Equal((ScheduledReportContentType.ParkingTraffic, north.ZoneId), (settings.ContentType, settings.ParkingZoneIds.Single()));
        }
    }
}
