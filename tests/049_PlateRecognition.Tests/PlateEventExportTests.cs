using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using AutoVPRSPlugin;
using Gardalor;
using Gardalor.Archiving;
using Moq;
using OfficeOpenXml;
using PlateRecognition.Common;
using PlateRecognition.Export;
using Xunit;

namespace PlateRecognition.Tests
{
    public class PlateEventExportTests
    {
        private static readonly Guid Gate = Guid.NewGuid();
        private static readonly DateTime T0 = new DateTime(2024, 3, 1, 10, 0, 0, DateTimeKind.Utc);

        [Fact]
        public void TheHelperPagesThroughTheArchiveAndHandsOnEveryPlateEventOnceWithItsCarRecord()
        {
            var archive = new InMemoryArchive();
            archive.Channels.Add(new RawChannelInfo(Gate, "Gate 1"));
            for (int i = 0; i < 1203; i++)
            {
                archive.Add(Gate, new PlateRecognizedEvent { PlateText = i % 2 == 0 ? "A123BC" : "X" + i, Direction = 1 }, T0.AddSeconds(i / 3));
            }
            var owner = new CarRecord { LicensePlateNumber = "A 123 BC", CarOwnerSecondName = "Smith", Groups = { new CarGroup(Guid.NewGuid(), "Staff", 0), new CarGroup(Guid.NewGuid(), "VIP", 0) } };
            var results = new List<AutoVPRSExportResult>();
            bool finished = false;
            var directionOn = ChannelSettings.GetDefaultSettings();
            directionOn.PluginUseDirection = true;
            var config = new Mock<IPluginsConfigReader>();
            config.Setup(c => c.GetFullPluginSettingsForChannel(It.IsAny<Guid>(), Gate)).Returns(new PluginSettings());
            config.Setup(c => c.GetFullPluginSettingsForChannel(PlateRecognitionCommon.RecognitionEnginesIds[1], Gate))
                .Returns(new PluginSettings { channelSpecificSettings = directionOn });
            var toolSet = new Mock<IPluginClientToolSet>();
            toolSet.Setup(t => t.ConfigReader).Returns(config.Object);
            var helper = new AutoVPRSExportHelper(toolSet.Object, archive, new List<CarRecord> { owner }, SelectedItemsStrict<Guid>.CreateStrictSelective(new[] { Gate }),
                T0, T0.AddHours(1), new List<RawQueryOptions> { new RawQueryOptions() }, results.Add, () => finished = true, CancellationToken.None);

            helper.ExportAsync().Wait();

            Assert.True(finished);
            Assert.Equal(1203, results.Count);
            Assert.Equal(1203, results.Select(r => r.PlateEvent).Distinct().Count());
            AutoVPRSExportResult first = results[0];
            Assert.Equal(("A123BC", "Smith", "Staff, VIP", "Gate 1", "In"), (first.PlateText, first.LastName, first.Groups, first.Channels, first.Direction));
            Assert.Null(results[1].LastName);
        }

        [Fact]
        public void TheCsvAndXlsExportsWriteTheChosenColumnsWithTranslatedHeaders()
        {
            var rows = new List<AutoVPRSExportResult>
            {
                new AutoVPRSExportResult { TimeUtc = T0, PlateText = "A123BC", Groups = "Staff", LastName = "Smith; Jr", Channels = "Gate \"1\"" },
                new AutoVPRSExportResult { TimeUtc = T0.AddMinutes(1), PlateText = "X1", Groups = "" },
            };

            string[] shortCsv = new AutoVPRSExportCsvAndXls<AutoVPRSExportResult>(rows, true, true).ExportCsv().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            string[] fullCsv = new AutoVPRSExportCsvAndXls<AutoVPRSExportResult>(rows, false, false).ExportCsv().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            Assert.Equal("Local plate time;Car plate text;Groups", shortCsv[0]);
            Assert.StartsWith(T0.ToLocalTime().AddMinutes(1).ToString("dd_MM_yyyy HH.mm.ss.fff") + ";X1;", shortCsv[1]);
            Assert.Equal(12, fullCsv[0].Split(';').Length);
            Assert.Contains(";Smith, Jr;", fullCsv[1]);
            Assert.Contains(";\"Gate \"\"1\"\"\";", fullCsv[1]);

            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            new AutoVPRSExportCsvAndXls<AutoVPRSExportResult>(rows, true, false).ExportXlsToFile(file);
            using (var package = new ExcelPackage(new FileInfo(file)))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets[1];
                Assert.Equal("Car plate text", sheet.Cells[1, 2].Value);
                Assert.Equal("X1", sheet.Cells[3, 2].Value);
            }
        }
    }
}
