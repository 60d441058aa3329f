using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Gardalor.RealTimeFrameProviding;
using PosPrinter;
using PosTerminalPlugin.EventsReceiving.Events;
using PosTerminalPlugin.Settings;
using Xunit;

namespace PosTerminal.Tests
{
    public class PrinterStreamTests
    {
        [Fact]
        public void PrinterCommandsAreDroppedAndTheTextIsDecodedInItsCodePage()
        {
            using (var printer = new PrinterStandIn(0, 1251))
            using (var monitor = Monitor(printer, 1251, out BlockingCollection<RawEvent> events))
            {
                Encoding cp1251 = Encoding.GetEncoding(1251);
                var stream = new MemoryStream();
                Write(stream, new byte[] { 0x1B, 0x40 });                                   // ESC @
                Write(stream, cp1251.GetBytes("Магазин"));
                Write(stream, new byte[] { 0x1D, 0x6B, 73, 3, 0x31, 0x0A, 0x33 });         // GS k: a barcode of 3 bytes
                Write(stream, new byte[] { 0x1D, 0x28, 0x6B, 3, 0, 0x31, 0x0A, 0x1B });    // GS ( k: 3 bytes of a QR code
                Write(stream, new byte[] { 0x1B, 0x64, 2 });                                // ESC d 2: print and feed
                Write(stream, cp1251.GetBytes("Line 2"));
                Write(stream, new byte[] { 0x1B, 0x2A, 33, 2, 0, 1, 2, 3, 4, 5, 0x0A, 0x0A }); // ESC *: two columns of 3 bytes, then LF
                Write(stream, new byte[] { 0x10, 0x04, 1 });                                // DLE EOT 1
                Write(stream, new byte[] { 0x1D, 0x76, 0x30, 0, 1, 0, 2, 0, 0x0A, 0x1D });  // GS v 0: a raster of 1 x 2 bytes
                Write(stream, cp1251.GetBytes("Итого 5\n"));
                Write(stream, new byte[] { 0x1D, 0x56, 0 });                                // GS V 0: cut
                printer.Send(stream.ToArray());

                var receipt = Next<PosTerminalFinishedReceiptEvent>(events);
                Assert.Equal("Магазин\nLine 2\nИтого 5", receipt.ReceiptText);
            }
        }

        [Fact]
        public void ACutFollowedByAnotherCommandInTheSameReadEndsTheReceipt()
        {
            var settings = new PosTerminalChannelSettings { CodePage = 65001, ReceiptEndingTimeoutSeconds = 60 };
            using (var printer = new PrinterStandIn(0, 65001))
            using (var monitor = Monitor(printer, settings, out BlockingCollection<RawEvent> events))
            {
                var stream = new MemoryStream();
                Write(stream, Encoding.UTF8.GetBytes("Total 5\n"));
                Write(stream, new byte[] { 0x1D, 0x56, 0, 0x1B, 0x40 });                    // GS V 0: cut, then ESC @
                printer.Send(stream.ToArray());

                Assert.Equal("Total 5", Next<PosTerminalFinishedReceiptEvent>(events).ReceiptText);
            }
        }

        [Fact]
        public void ReceiptsEndAtTheirSubstringsAtTheNextStartAndAfterSilenceAndALineSplitAcrossReadsStaysWhole()
        {
            // The silence must outlast the pause between the split line's two sends on a loaded machine too.
            var settings = new PosTerminalChannelSettings { ReceiptEndingTimeoutSeconds = 5 };
            settings.ReceiptStartingSubstrings.Add("CHECK");
            settings.ReceiptEndingSubstrings.Add("THANKS");
            settings.ReceiptAmountSubstrings.Add(@"%SUM\s*(?<amount>[\d,]+)");
            using (var printer = new PrinterStandIn(0, 65001))
            using (var monitor = Monitor(printer, settings, out BlockingCollection<RawEvent> events))
            {
                printer.Send(Encoding.UTF8.GetBytes("CHECK 1\nTea SUM 3,5"));
                Thread.Sleep(300);
                printer.Send(Encoding.UTF8.GetBytes("0\nCHECK 2\nB\nTHANKS\n"));
                var first = Next<PosTerminalFinishedReceiptEvent>(events);
                var second = Next<PosTerminalFinishedReceiptEvent>(events);
                Assert.Equal("CHECK 1\nTea SUM 3,50", first.ReceiptText);
                Assert.Equal(3.5, first.ReceiptAmount);
                Assert.Equal("CHECK 2\nB\nTHANKS", second.ReceiptText);
                Assert.Equal(0, second.ReceiptAmount);

                printer.Send(Encoding.UTF8.GetBytes("C\n"));
                Assert.Equal("C", Next<PosTerminalFinishedReceiptEvent>(events).ReceiptText);
            }
        }

        [Fact]
        public void TheAmountIsTheFirstPrefixOrExpressionThatGivesANumber()
        {
            const string receipt = "Bread 45,00\nSUBTOTAL : 1 200,456\nTOTAL: 999\nTOTAL : 1 234,5\nCard";
            Assert.Equal(1234.5, ReceiptAmountParser.ParseAmount(new[] { "", "CASH", "TOTAL:" }, receipt));
            Assert.Equal(1200.45, ReceiptAmountParser.ParseAmount(new[] { "SUB TOTAL" }, receipt));
            Assert.Equal(45, ReceiptAmountParser.ParseAmount(new[] { @"%bread\s+(?<amount>\d+),\d+", "TOTAL" }, receipt));
            Assert.Equal(0, ReceiptAmountParser.ParseAmount(new[] { "CHANGE", @"%NONE(?<amount>\d+)" }, receipt));
        }

        private static ReceiptMonitor Monitor(PrinterStandIn printer, int codePage, out BlockingCollection<RawEvent> events)
        {
            return Monitor(printer, new PosTerminalChannelSettings { CodePage = codePage }, out events);
        }

        private static ReceiptMonitor Monitor(PrinterStandIn printer, PosTerminalChannelSettings settings, out BlockingCollection<RawEvent> events)
        {
            settings.Port = printer.Port;
            var received = new BlockingCollection<RawEvent>();
            var monitor = new ReceiptMonitor(settings);
            monitor.ReceiptEventReceived += received.Add;
            Assert.True(SpinWait.SpinUntil(() => printer.LinkCount == 1, 10000));
            events = received;
            return monitor;
        }

        private static T Next<T>(BlockingCollection<RawEvent> events) where T : RawEvent
        {
            RawEvent next;
            while (events.TryTake(out next, 30000))
            {
                if (next is T wanted)
                    return wanted;
            }
            throw new TimeoutException("No " + typeof(T).Name);
        }

        private static void Write(Stream stream, byte[] bytes)
        {
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
