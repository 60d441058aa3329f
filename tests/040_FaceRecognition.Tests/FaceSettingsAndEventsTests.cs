using System;
using System.IO;
using System.Linq;
using System.Windows;
using FaceRecognition.Events;
using FaceRecognition.Settings;
using Gardalor;
using Gardalor.Analysis.FaceRecognition;
using Gardalor.Config;
using Xunit;

namespace FaceRecognition.Tests
{
    public class FaceSettingsAndEventsTests
    {
        [Fact]
        public void TheCommonPluginRegistersTheFaceEventsWithItsHost()
        {
            var host = new PluginHost(new McLogManager(null), null);
            host.LoadPlugins(new[] { typeof(FaceDetectedNotifyEvent).Assembly });

            Assert.Contains(typeof(FaceDetectedNotifyEvent), host.ExternalEvents);
            Assert.Contains(typeof(FaceHighTemperatureAlarm), host.ExternalEvents);
            Assert.Contains(typeof(NnEngineInitializeFailedEvent), host.ExternalEvents);
            Assert.NotNull(LogManager.Logger);
        }

        [Fact]
        public void TheFaceDatabaseFixedEventReportsNoError()
        {
            Assert.True(new FdbLoadErrorEvent().ErrorOccurred);
            Assert.False(new FdbLoadErrorFixedEvent().ErrorOccurred);
        }

        [Fact]
        public void AFaceEventNamesThePersonAndHandsOnWhereTheFaceIs()
        {
            var faceId = Guid.NewGuid();
            var face = new FaceDetectedNotifyEvent(DateTime.UtcNow, faceId, "ext-1", true, "Ivanov", "", "Petrovich", "Staff", null,
                new Rect(0.1, 0.2, 0.3, 0.4), null, 93.5, 40, Common.FaceGender.Male, null, Common.FaceEmotion.Neutral, 0.9, Guid.Empty, false, false);

            Assert.Equal("Ivanov Petrovich", face.Comment);
            Assert.Equal("", face.FirstName);
            Assert.Equal(2, face.Gender);
            var attachments = Assert.IsType<FaceDetectedNotifyEventAttachments>(face.GetAttachments());
            Assert.Equal(faceId, attachments.FaceId);
            Assert.Equal(0.2, attachments.FaceTop);
            Assert.Equal(93.5, attachments.Similarity);
        }

        [Fact]
        public void TheLightPresetsMapToDetectorValuesAndPauses()
        {
            var defaults = LightFaceChannelSettings.GetDefaultSettings();

            Assert.Equal(Constants.DEFAULT_UNKNOWN_FACE_THRESHOLD, defaults.UnknownFaceThreshold);
            Assert.Equal(FaceDetectorSenstivity.Medium, defaults.FaceDetectorSenstivity);
            Assert.Equal("", defaults.DbId);
            Assert.Equal(0.7f, LightFaceChannelSettings.FaceDetectorSensitivityValue(defaults.FaceDetectorSenstivity));
            Assert.Equal(TimeSpan.FromSeconds(5), LightFaceChannelSettings.TimeBetweenDetectionsValue(defaults.TimeBetweenDetections));
            Assert.Throws<ArgumentException>(() => LightFaceChannelSettings.FaceDetectorSensitivityValue((FaceDetectorSenstivity)42));
            Assert.Throws<ArgumentException>(() => LightFaceChannelSettings.TimeBetweenDetectionsValue((FaceTimePreset)42));
        }

        [Fact]
        public void TheFirebirdDatabaseIsTheDedicatedServerOrElseTheServersOwn()
        {
            var own = new DatabaseConfig { Ip = "10.0.0.5", Port = 3051, User = "own", Password = "pw" };
            var general = new GeneralSettings { IpAddress = " 10.0.0.9 ", Port = 3052, User = "u", Password = "p" };

            var local = new FirebirdDbSettings(new FirebirdConfig(Path.Combine("db", "faces.fdb"), general, own), null);
            general.IsDedicated = true;
            var dedicated = new FirebirdConfig("faces.fdb", general, null);

            Assert.False(local.IsRemoteDbConnection);
            Assert.Equal("10.0.0.5", local.MainDbConfig.Host);
            Assert.Equal("faces.fdb", local.MainDbConfig.DatabaseFileName);
            Assert.Equal("10.0.0.9", dedicated.Host);
            Assert.Equal(3052, dedicated.Port);
            Assert.False(dedicated.IsLocalDatabaseStorage);
            Assert.Equal("127.0.0.1", new FirebirdConfig("faces.fdb", null, null).Host);
        }

        [Fact]
        public void AWorkTimeZoneCountsItsEntryAndExitCameras()
        {
            Guid entry = Guid.NewGuid(), exit = Guid.NewGuid();
            var zone = new WorkTimeZone(new[] { entry }, new[] { exit });
            var copy = new GeneralSettings(new GeneralSettings { WorkTimeZones = new System.Collections.Generic.List<WorkTimeZone> { zone } });

            Assert.Equal(new[] { entry, exit }, zone.GetCameras());
            Assert.Equal(zone.ZoneId, copy.WorkTimeZones.Single().ZoneId);
        }
    }
}
