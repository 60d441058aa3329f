using System;
using System.Collections.Generic;
using System.IO;
using Gardalor;
using Xunit;

namespace QueueCounter.Client.Tests
{
    public class QueueReportTests
    {
        [Fact]
        public void AQueueEventsCommentGivesTheCountOfEachKnownZoneAndSkipsTheRest()
        {
            string log = Path.GetTempFileName();
            // The plug-in's Initialize gives the report its log.
            new QueueCounterPlugin().Initialize(new PluginHost(new McLogManager(log), new NewtonsoftJsonConverter()));
            var zones = new List<ChannelDescription>
            {
                new ChannelDescription("Tills", Guid.Empty, 0),
                new ChannelDescription("Exit", Guid.Empty, 1),
                new ChannelDescription("Entry", Guid.Empty, 2),
            };

            Dictionary<int, int> counts = QueueReportUtils.ParseEventComments("0:3;1:-1;2:x;5:4;0:9;junk;", zones);

            Assert.Equal(new Dictionary<int, int> { { 0, 3 } }, counts);
            Assert.Contains("QueueCounterReport:ParseEvComment", File.ReadAllText(log));
        }
    }
}
