using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using AutoVPRSPlugin;
using Dalledor.Primitives;
using Gardalor;
using Gardalor.RealTimeFrameProviding;
using Moq;
using PlateRecognition.Commands;
using PlateRecognition.Common;
using PlateRecognition.Common.Settings.AutoMarshal;
using Recar2;
using Recar2.Algorithms;
using Recar2.Core;
using Xunit;

namespace PlateRecognition.Tests
{
    /// <summary>
    /// The second engine's analyst as the server runs it (its engine's licence refuses here), handed the
    /// engine's decisions as the SDK's NumberRecognized callback hands them.
    /// </summary>
    [Collection("Data folder")]
    public class PlateAnalystTests
    {
        private static readonly DateTime T0 = new DateTime(2026, 3, 2, 8, 0, 0, DateTimeKind.Utc);
        private readonly List<Tuple<RawEvent, bool>> _events = new List<Tuple<RawEvent, bool>>();

        public PlateAnalystTests()
        {
            AppDataPaths.DataFolder = Path.Combine(Path.GetTempPath(), "plates-" + Guid.NewGuid().ToString("N"));
            FaceDatabaseSetup.WriteFirebirdAccount(AppDataPaths.DataFolder);
            PlateRecognitionCommon.Logger = new McLogManager(null);
        }

        [Fact]
        public void AReadPlateBecomesASavedPlateEventWithTheOwnerAndTheGroupsOfItsCarInTheChannelsDatabase()
        {
            var staff = new CarGroup(Guid.NewGuid(), "Staff", 0);
            var guests = new CarGroup(Guid.NewGuid(), "Guests", 0);
            using (AutoMarshalAnalyst analyst = Start(AutoMarshalChannelSettings.GetDefaultSettings()))
            {
                analyst.ProcessCommand(new AddGroupCommand(staff));
                analyst.ProcessCommand(new AddGroupCommand(guests));
                analyst.ProcessCommand(new AddRecordCommand(new CarRecord
                    { LicensePlateNumber = "a 123 bc", CarOwnerFirstName = "John", CarOwnerSecondName = "Smith", CarModel = "Lada", Groups = { staff, guests } }));
                staff.Name = "Employees";
                analyst.ProcessCommand(new UpdateGroupCommand(staff));

                analyst.OnNumberRecognized(null, Decision(new Plate("A123BC", "ru.1", new[] { new Point(40, 60), new Point(120, 80) }, 0.9)));
            }

            var plate = (PlateRecognizedEvent)_events.Single().Item1;
            Assert.True(_events.Single().Item2);
            Assert.Equal(("A123BC", "John", "Smith", "Lada", "Employees, Guests"), (plate.PlateText, plate.FirstName, plate.LastName, plate.CarBrand, plate.Groups));
            Assert.Equal((0.125, 0.375, 0.375, 0.5), (plate.L, plate.T, plate.R, plate.B));
            Assert.Equal((T0, 0.9, false), (plate.EventTime, plate.Reliability, plate.IsUnrecognizedPlateEvent));
        }

        [Fact]
        public void AReadPlateIsStillAnEventWhenTheChannelsDatabaseCantBeRead()
        {
            using (AutoMarshalAnalyst analyst = Start(AutoMarshalChannelSettings.GetDefaultSettings()))
            {
                Directory.CreateDirectory(Path.Combine(AppDataPaths.DataFolder, "AutoVPRS"));
                File.WriteAllText(Path.Combine(AppDataPaths.DataFolder, "AutoVPRS", "AutoMarshal.fdb"), "not a car database");
                analyst.OnNumberRecognized(null, Decision(new Plate("A123BC", "ru.1", new[] { new Point(40, 60), new Point(120, 80) }, 0.9)));
            }

            Assert.Equal("A123BC", ((PlateRecognizedEvent)_events.Single().Item1).PlateText);
        }

        [Fact]
        public void AVehicleWhosePlateWasNotReadGivesAnEventOnlyWhenTheChannelAsksForUnrecognizedDecisions()
        {
            AutoMarshalChannelSettings settings = AutoMarshalChannelSettings.GetDefaultSettings();
            using (AutoMarshalAnalyst analyst = Start(settings))
            {
                analyst.OnNumberRecognized(null, Decision(Plate.Undefined));
            }
            settings.MakeUnrecogDecisionByMotion = true;
            using (AutoMarshalAnalyst analyst = Start(settings))
            {
                analyst.OnNumberRecognized(null, Decision(Plate.Undefined));
            }

            var plate = (PlateRecognizedEvent)_events.Single().Item1;
            Assert.Equal((true, "", ""), (plate.IsUnrecognizedPlateEvent, plate.PlateText, plate.Groups));
        }

        private AutoMarshalAnalyst Start(AutoMarshalChannelSettings settings)
        {
            var analyst = new AutoMarshalAnalyst { GenerateEvent = (rawEvent, save) => _events.Add(Tuple.Create(rawEvent, save)) };
            analyst.Initialize(Guid.NewGuid(), null, new PluginEnvironment { pluginSettings = new PluginSettings { channelSpecificSettings = settings } });
            return analyst;
        }

        /// <summary>The engine's decision on a 320 x 160 frame, as its video core hands it on.</summary>
        private static NumberRecognizedEventArgs Decision(Plate plate)
        {
            var frame = new FrameInfo(new Recar2.Algorithms.Primitives.Matrix(320, 160), T0, null, DetectionResult.Present, DetectionResult.Present, null);
            var number = (ExtPlateNumber)Activator.CreateInstance(typeof(ExtPlateNumber), BindingFlags.Instance | BindingFlags.NonPublic, null,
                new object[] { new Decision(plate, frame, plate.Estimate, null) }, null);
            return new NumberRecognizedEventArgs(new Mock<IVideoChannel>().Object, number);
        }
    }
}
