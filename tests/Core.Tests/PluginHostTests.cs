using System;
using System.IO;
using System.Linq;
using Gardalor;
using Gardalor.Analysis.TrackerNS;
using Gardalor.RealTimeFrameProviding;
using Xunit;

namespace Core.Tests
{
    public class PluginHostTests
    {
        [Fact]
        public void LoadsThePluginsOfTheFolderAndKeepsWhatTheyRegister()
        {
            var host = new PluginHost(new McLogManager(null), new NewtonsoftJsonConverter());

            host.LoadPlugins(AppDomain.CurrentDomain.BaseDirectory);

            Assert.Contains(typeof(FaceDetectedEvent), host.ExternalEvents);
            Assert.Contains(typeof(PeopleCountingEvent), host.ExternalEvents);
            Assert.Contains(host.Plugins, p => p.Name == "ExternalSystems.Common");
            Assert.Contains(host.Plugins, p => p.Name == "PeopleCounting3D.Common");
            Assert.Same(host, FaceDetector.Common.PluginHostFactories.Factory);
            Assert.Same(host.GetLogManager(), PeopleCounting3D.Common.PeopleCounting3DCommon.Logger);
            Assert.Equal(new CameraSettings { Name = "Gate" }.Name, ObjectConversionHelper.ConvertObjectToType<CameraSettings>("{\"Name\":\"Gate\"}").Name);
        }

        [Fact]
        public void APluginThatFailsIsLoggedAndTheOthersStillLoad()
        {
            string log = Path.GetTempFileName();
            var host = new PluginHost(new McLogManager(log), new NewtonsoftJsonConverter());

            host.LoadPlugins(new[] { typeof(FailingPlugin).Assembly, typeof(PeopleCounting3D.Common.PeopleCounting3DCommon).Assembly });

            Assert.DoesNotContain(host.Plugins, p => p is FailingPlugin);
            Assert.Contains(typeof(FaceDetectedEvent), host.ExternalEvents);
            Assert.Contains(typeof(PeopleCountingEvent), host.ExternalEvents);
            string text = File.ReadAllText(log);
            Assert.Contains("ERROR [PluginHost] Failed to initialize the plug-in Core.Tests.FailingPlugin", text);
            Assert.Contains("no settings", text);
        }

        [Fact]
        public void TheLogWriterPutsLevelAndNameOnEachLine()
        {
            string log = Path.GetTempFileName();
            var manager = new McLogManager(log);

            manager.GetLogger("Tracking").LogInfo("started");
            manager.LogError("stopped");

            string[] lines = File.ReadAllLines(log);
            Assert.Equal(2, lines.Length);
            Assert.EndsWith(" INFO [Tracking] started", lines[0]);
            Assert.EndsWith(" ERROR [Main] stopped", lines[1]);
        }
    }

    public class CameraSettings
    {
        public string Name { get; set; }
    }

    internal sealed class FailingPlugin : IPlugin
    {
        public string Name => "Failing";

        public void Initialize(IPluginHost host)
        {
            host.RegisterExternalEvent(typeof(FaceDetectedEvent));
            throw new InvalidOperationException("no settings");
        }
    }
}
