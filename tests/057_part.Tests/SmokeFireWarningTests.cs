using System;
using Gardalor;
using SmokeFireDetectorLogic;
using Xunit;

namespace SmokeFire.Tests
{
    public class SmokeFireWarningTests
    {
        [Fact]
        public void ThePluginRegistersItsEventsAndTheOverlaysWarningListsEachProblemOnceInAFixedOrder()
        {
            var host = new PluginHost(new McLogManager(null), new NewtonsoftJsonConverter());
            host.LoadPlugins(new[] { typeof(SmokeAlarmEvent).Assembly });
            Assert.Equal(new[] { typeof(SmokeAlarmEvent), typeof(SmokeVisualisatorEvent), typeof(FireAlarmEvent), typeof(FireVisualisatorEvent) }, host.ExternalEvents);

            var warning = new SmokeFireWarningViewModel();
            warning.DisplayMessage(new GpuNotWorkingEvent());
            warning.DisplayMessage(new ModuleNotInstalledEvent());
            warning.DisplayMessage(new GpuNotWorkingEvent());
            string nl = Environment.NewLine;
            Assert.Equal("The neural network module is not installed or not licensed in full" + nl + "Gpu error header" + nl, warning.WarningText);

            // Cleared, the next status brings back every problem seen.
            warning.ClearWarning();
            Assert.Equal(string.Empty, warning.WarningText);
            warning.DisplayMessage(new StatusEvent());
            Assert.StartsWith("The neural network module", warning.WarningText);

            var debug = new FireDebugEvent("flame score 0.93") { EventTime = new DateTime(2026, 1, 1, 12, 0, 0, DateTimeKind.Utc) };
            warning.DisplayDebugMessage(debug);
            Assert.EndsWith(nl + "flame score 0.93", warning.WarningText);
            warning.DisplayDebugMessage(new FireDebugEvent(""));
            Assert.EndsWith("flame score 0.93", warning.WarningText);
        }
    }
}
