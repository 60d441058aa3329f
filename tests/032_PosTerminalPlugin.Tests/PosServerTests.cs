using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using PosPrinter;
using PosTerminalPlugin.EventsReceiving.Events;
using PosTerminalPlugin.Settings;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PosTerminal.Tests
{
    public class PosServerTests
    {
        internal static readonly Guid ProcessorId = new Guid("87054AD1-6EC0-4CD0-8DBC-FDF8D9D29B8C");

        [Fact]
        public void TheServerReadsTheTerminalsReceiptsIntoItsEventArchive()
        {
            using (var printer = new PrinterStandIn(0, 866))
            {
                string data = Path.Combine(Path.GetTempPath(), "pos-server-" + Guid.NewGuid().ToString("N"));
                var settings = new ServerStartSettings { Address = "127.0.0.1", Port = FreePort(), DataFolder = data, PluginsFolder = Path.Combine(data, "Plugins") };
                Directory.CreateDirectory(settings.PluginsFolder);
                foreach (string file in new[] { "PosTerminalPlugin.dll", "GUI.dll" })
                {
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(settings.PluginsFolder, file));
                }
                ServerStartSettings.Current = settings;
                AppDataPaths.DataFolder = data;
                ServerAssemblies.Current = new[] { typeof(Server.Tests.TestLicence).Assembly };

                var channelSettings = new PosTerminalChannelSettings { Port = printer.Port, CodePage = 866 };
                channelSettings.ReceiptAmountSubstrings.Add("ИТОГ");
                var server = new SecServer { Id = Guid.NewGuid(), Ip = "127.0.0.1", Port = settings.Port };
                var checkout = new SecChannel { Id = Guid.NewGuid(), Name = "Checkout 1", AttachedEventProcessors = { ProcessorId } };
                checkout.EventProcessorsSettings[ProcessorId] = Serialized(channelSettings);
                var config = new CommonConfig { Servers = { server } };
                config.ChannelsConfig.RootSecObject.channels.Add(checkout);
                config.ChannelsBindings[checkout.Id] = new ChannelBindings { ServerId = server.Id };
                new CommonConfigController().SetCommonConfig(config);

                AppHostFactory host = AppHostFactory.Create<InstallationModule>(new ServerApplication(), new CommandLineArgs2(null, false));
                host.Start();
                try
                {
                    var channels = (RtChannelsHandler)host.ServiceLocator.Resolve<IRtChannelsProvider>();
                    var rows = new List<string>();
                    channels.EventReceiver.EventReceived += (channelId, rawEvent, save) =>
                    {
                        if (rawEvent is PosTerminalReceiptRowEvent row && channelId == checkout.Id)
                            lock (rows) rows.Add(row.ReceiptRow);
                    };
                    Assert.True(SpinWait.SpinUntil(() => printer.LinkCount == 1, 15000));

                    printer.PrintReceipt(new[] { "ЧЕК 17", "Хлеб  45,00", "ИТОГ: 1 045,50" });

                    var archive = new EventsArchiveReader(Path.Combine(data, "EventsArchive"));
                    IArchiveEvent saved = null;
                    Assert.True(SpinWait.SpinUntil(() => (saved = archive.FindSpecialEvents(new SpecialEventsSearchParams(null, new Guid(PosTerminalFinishedReceiptEvent.Id),
                        null, null, null, true, 0, 0)).Events.FirstOrDefault()) != null, 15000));
                    var receipt = (PosTerminalFinishedReceiptEvent)saved.RawEvent;
                    Assert.Equal(checkout.Id, saved.ChannelId);
                    Assert.Equal("ЧЕК 17\nХлеб  45,00\nИТОГ: 1 045,50", receipt.ReceiptText);
                    Assert.Equal(1045.5, receipt.ReceiptAmount);
                    lock (rows) Assert.Equal(new[] { "ЧЕК 17", "Хлеб  45,00", "ИТОГ: 1 045,50" }, rows);
                }
                finally
                {
                    host.Shutdown("test end");
                }
            }
        }

        internal static byte[] Serialized(object settings)
        {
            using (var stream = new MemoryStream())
            {
                SettingsSerializer.SerializeWithBerFormattingLegacy(stream, settings);
                return stream.ToArray();
            }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
