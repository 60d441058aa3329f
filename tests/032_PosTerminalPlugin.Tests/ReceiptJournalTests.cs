using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using GUISDK;
using Moq;
using PosPrinter;
using PosTerminalPlugin.EventsReceiving.Events;
using PosTerminalPlugin.Settings;
using Xunit;

namespace PosTerminal.Tests
{
    public class ReceiptJournalTests
    {
        private readonly SecChannel _checkout = Channel("Checkout 1", true);
        private readonly SecChannel _closed = Channel("Checkout 2", true);
        private readonly SecChannel _door = Channel("Door", false);
        private readonly CommonConfig _config = new CommonConfig();
        private readonly PluginClientToolSet _toolSet;

        public ReceiptJournalTests()
        {
            _closed.IsDisabled = true;
            _config.ChannelsConfig.RootSecObject.channels.AddRange(new[] { _checkout, _closed, _door });
            AppDataPaths.DataFolder = Path.Combine(Path.GetTempPath(), "pos-journal-" + Guid.NewGuid().ToString("N"));
            var configReader = new Mock<ICommonConfigReader>();
            configReader.Setup(reader => reader.GetCommonConfig()).Returns(_config);
            _toolSet = new PluginClientToolSet(null, new EventsArchiveReader(ArchiveEventsReaderFactory.EventsFolder), configReader.Object, null, null);
        }

        [Fact]
        public void TheJournalListsTheStoredReceiptsOfTheCheckedTerminalsWithinTheFilter()
        {
            DateTime now = DateTime.UtcNow;
            Save(_checkout, "CHECK 1\nmilk 150", 150, now.AddMinutes(-3));
            Save(_checkout, "CHECK 2\nbread 50", 50, now.AddMinutes(-2));
            Save(_checkout, "CHECK 3\nmilk 300", 300, now.AddMinutes(-1));
            Save(_door, "not a terminal", 200, now.AddMinutes(-1));
            Assert.True(new ReceiptJournalMenuItem().HasActivePlugins(_toolSet));

            var filter = new ReceiptsFilterViewModel(_toolSet.ConfigReader);
            var tree = new Mock<IExtendedTree>();
            tree.Setup(t => t.Collection).Returns(new ObservableCollection<TreeViewModel>());
            filter.SetChannelsTree(tree.Object);
            Assert.Equal(new[] { "Checkout 1" }, tree.Object.Collection.Select(node => node.Name));
            filter.FilterKeywords[0].FilterKeyword = "%milk%";
            filter.ReceiptAmountFrom = "100";
            filter.ReceiptAmountTo = "200";

            List<ReceiptListItem> items = Load(filter);
            Assert.Equal(new[] { 150.0 }, items.Select(item => item.ReceiptAmount));
            Assert.Equal(new[] { "CHECK 1", "milk 150" }, items[0].Rows);
            Assert.Equal("Checkout 1", items[0].CameraName);

            filter.ReceiptAmountTo = "";
            filter.IsEventsOrderDescending = false;
            filter.IsDateFilterEnabled = true;
            filter.FilterStartTimeLocal = now.AddMinutes(-150).ToLocalTime();
            Assert.Equal(new[] { 150.0, 300.0 }, Load(filter).Select(item => item.ReceiptAmount));
        }

        [Fact]
        public void AmountBoundsInTheWrongOrderStopApplyingAndAnEmptyOrZeroUpperBoundMeansNone()
        {
            var filter = new ReceiptsFilterViewModel(_toolSet.ConfigReader);
            filter.SetChannelsTree(new Mock<IExtendedTree> { DefaultValue = DefaultValue.Mock }.Object);
            filter.ReceiptAmountFrom = "50";
            filter.ReceiptAmountTo = "20";
            Assert.False(filter.IsApplyingAvailable);
            filter.ReceiptAmountTo = "0";
            Assert.True(filter.IsApplyingAvailable);
            ReceiptsFilterCriteria criteria = filter.BuildFilter();
            Assert.Equal(double.MaxValue, criteria.ReceiptAmountTo);
            Assert.False(criteria.IsKeywordFilterEnabled);

            _checkout.AttachedEventProcessors.Clear();
            Assert.False(new ReceiptJournalMenuItem().HasActivePlugins(_toolSet));
        }

        [Fact]
        public void TheDescendingPagesGoOnFromTheOldestReceiptOfTheLastPage()
        {
            DateTime now = DateTime.UtcNow;
            var gone = Channel("Removed", true);
            for (int i = 0; i < 3; i++)
            {
                Save(_checkout, "CHECK " + i, i, now.AddMinutes(-10 + i));
            }
            Save(gone, "CHECK gone", 7, now);
            var criteria = new ReceiptsFilterCriteria(false, now, now, true, false, new string[0], new[] { _checkout.Id, gone.Id }, 0, double.MaxValue);

            // A page of two holds the removed channel's receipt, which the journal drops: the next page follows.
            List<ReceiptListItem> items = Load(new ReceiptArchiveProvider(_toolSet, criteria), 2, true);
            Assert.Equal(new[] { "CHECK 2", "CHECK 1" }, items.Select(item => item.Rows[0]).Distinct());
        }

        [Fact]
        public void TheSettingsDialogBuildsTheChannelSettingsAndTestsTheConnection()
        {
            var stored = new PosTerminalChannelSettings();
            stored.ReceiptStartingSubstrings.Add("CHECK");
            stored.ReceiptAmountSubstrings.Add("TOTAL");
            var dialog = new PosTerminalSettingsViewModel(stored);
            using (var printer = new PrinterStandIn(0, 866))
            {
                dialog.ConnectionSettingsVm.Port = printer.Port;
                dialog.ConnectionSettingsVm.SelectedCodePage = dialog.ConnectionSettingsVm.CodePages.Single(page => page.Code == 866);
                dialog.ConnectionSettingsVm.TestConnectionCommand.Execute(null);
                Assert.True(SpinWait.SpinUntil(() => dialog.ConnectionSettingsVm.IsConnectionSuccess != null, 10000));
                Assert.True(dialog.ConnectionSettingsVm.IsConnectionSuccess);
            }
            dialog.ConnectionSettingsVm.TestConnectionCommand.Execute(null);
            Assert.True(SpinWait.SpinUntil(() => !dialog.ConnectionSettingsVm.IsTestingConnection, 10000));
            Assert.False(dialog.ConnectionSettingsVm.IsConnectionSuccess);

            dialog.ReceiptSettingsVm.EndReceiptSubstringsListVm.AddReceiptSubstringCommand.Execute(null);
            dialog.ReceiptSettingsVm.EndReceiptSubstringsListVm.ReceiptSubstrings[0].Text = "THANKS";
            dialog.ReceiptSettingsVm.StartReceiptSubstringsListVm.ReceiptSubstrings[0].DeleteReceiptSubstringCommand.Execute(null);
            dialog.ReceiptSettingsVm.ReceiptEndingTimeoutSeconds = 30;
            PosTerminalChannelSettings built = dialog.BuildSettings();

            Assert.Equal(866, built.CodePage);
            Assert.Empty(built.ReceiptStartingSubstrings);
            Assert.Equal(new[] { "THANKS" }, built.ReceiptEndingSubstrings);
            Assert.Equal(new[] { "TOTAL" }, built.ReceiptAmountSubstrings);
            Assert.Equal(30, built.ReceiptEndingTimeoutSeconds);
            Assert.Equal(new[] { "CHECK" }, stored.ReceiptStartingSubstrings);
        }

        private List<ReceiptListItem> Load(ReceiptsFilterViewModel filter)
        {
            ReceiptsFilterCriteria criteria = filter.BuildFilter();
            return Load(new ReceiptArchiveProvider(_toolSet, criteria), 25, criteria.IsEventsOrderDescending);
        }

        private static List<ReceiptListItem> Load(IScrollableListViewArchiveProvider provider, int count, bool descending)
        {
            var items = new List<ReceiptListItem>();
            var ended = new ManualResetEventSlim();
            provider.NewItemsFromArchive += page => items.AddRange(page.Cast<ReceiptListItem>());
            provider.EndOfItems += status => ended.Set();
            if (descending)
                provider.GetArchiveItemsSortByDesc(null, count);
            else
                provider.GetArchiveItemsSortByAsc(null, count);
            Assert.True(ended.Wait(10000));
            return items;
        }

        private static void Save(SecChannel channel, string text, double amount, DateTime time)
        {
            var receipt = new PosTerminalFinishedReceiptEvent(time, text, amount) { EventTime = time };
            new ArchiveWriter().WriteEvent(CoreEvent.CreateChannelEvent(channel.Id, receipt, InitiatorFactory.GetInitiator(SystemInitiatorTypes.Server), EventCategories.Simple));
        }

        private static SecChannel Channel(string name, bool pos)
        {
            var channel = new SecChannel { Id = Guid.NewGuid(), Name = name };
            if (pos)
                channel.AttachedEventProcessors.Add(PosServerTests.ProcessorId);
            return channel;
        }
    }
}
