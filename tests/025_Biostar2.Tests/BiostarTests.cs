using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using Gardalor;
using Stubs.Biostar2;
using Torvinix.Biostar2;
using Torvinix.Biostar2.Settings;
using Xunit;

namespace Biostar2Plugin.Tests
{
    public class BiostarTests : IDisposable
    {
        private const string DoorEvent = "{\"Event\":{\"id\":\"7\",\"index\":\"41\",\"datetime\":\"2026-01-01T10:00:00.00Z\",\"event_type_id\":{\"code\":\"20992\"},"
            + "\"device_id\":{\"id\":\"541\",\"name\":\"Lobby reader\"},\"door_id\":[{\"id\":\"3\",\"name\":\"Main door\"}],"
            + "\"user_id\":{\"user_id\":\"12\",\"name\":\"Anna\"},\"user_group_id\":{\"id\":\"1\",\"name\":\"Staff\"}}}";

        private readonly Biostar2ServerStub _stub = new Biostar2ServerStub();
        private readonly PluginHost _host = new PluginHost(new McLogManager(null), new NewtonsoftJsonConverter());

        public BiostarTests()
        {
            _stub.AddUser("admin", "secret");
            _host.LoadPlugins(new[] { typeof(BiostarPlugin).Assembly });
        }

        public void Dispose()
        {
            _stub.Dispose();
        }

        [Fact]
        public void PluginRegistersItsEvent()
        {
            Assert.Equal(new[] { typeof(BiostarRawEvent) }, _host.ExternalEvents);
        }

        [Fact]
        public void ListenerRaisesTheEventsOfTheStreamAndSkipsOtherMessages()
        {
            var received = new BlockingCollection<EventMessage>();
            using (var listener = new EventListener(new ApiClient(Settings("secret"))))
            {
                listener.MessageReceived += (sender, message) => received.Add(message);
                _stub.Send("{\"Response\":{\"code\":\"0\"}}");
                _stub.Send("not json");
                _stub.Send(DoorEvent);

                Assert.True(received.TryTake(out EventMessage message, 10000));
                Assert.Equal("41", message.Index);
                Assert.Equal((int)Biostar.BiostarEventType.DOOR_OPENED, message.EventTypeCode);
                Assert.Equal("Main door", message.DoorName);
                Assert.Equal("Anna", message.UserName);
                Assert.Equal(0, received.Count);
            }
        }

        [Fact]
        public void WrongPasswordIsRefusedAtSignIn()
        {
            var error = Assert.Throws<AggregateException>(() => new ApiClient(Settings("wrong")).CreateSessionAsync(CancellationToken.None).Wait());
            Assert.IsType<LoginSessionException>(error.InnerException);
        }

        [Fact]
        public void ConsoleTestDumpsTheListsAndLogsEventsUntilTheStreamEnds()
        {
            _stub.Lists["/api/devices"] = "{\"DeviceCollection\":{\"total\":\"2\",\"rows\":[{\"id\":\"541\",\"name\":\"Lobby reader\"},{\"id\":\"542\",\"name\":\"Gate\"}]}}";
            _stub.Lists["/api/device_groups"] = "{\"DeviceGroupCollection\":{\"rows\":[{\"id\":\"1\",\"name\":\"All devices\"}]}}";
            _stub.Lists["/api/doors"] = "{\"DoorCollection\":{\"rows\":[{\"id\":\"3\",\"name\":\"Main door\"}]}}";
            _stub.Lists["/api/door_groups"] = "{\"DoorGroupCollection\":{\"rows\":[]}}";
            _stub.Send(DoorEvent);
            _stub.Send(null);
            string folder = Path.Combine(Path.GetTempPath(), "biostar-console-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string previousFolder = Directory.GetCurrentDirectory();
            TextWriter previousOut = Console.Out;
            var output = new StringWriter();
            Directory.SetCurrentDirectory(folder);
            Console.SetOut(output);
            try
            {
                ConsoleTest.RunSession("127.0.0.1", _stub.Port, "admin", "secret", false);
            }
            finally
            {
                Console.SetOut(previousOut);
                Directory.SetCurrentDirectory(previousFolder);
            }

            Assert.Contains("Parsed devices=2, devGroups=1, doors=1, doorGroups=0", output.ToString());
            Assert.Contains("Event 20992 (DOOR OPENED) at 2026-01-01T10:00:00.00Z: device 541 Lobby reader, door 3 Main door, user 12 Anna", output.ToString());
            Assert.Contains("Closed bs Session", output.ToString());
            Assert.Contains("Gate", File.ReadAllText(Directory.GetFiles(folder, "Biostar2.devices.*.json").Single()));
            Assert.Contains("Lobby reader", File.ReadAllText(Directory.GetFiles(folder, "Biostar2.Messages.*.log").Single()));
        }

        private BiostarGeneralSettings Settings(string password)
        {
            return new BiostarGeneralSettings { ServerPath = "127.0.0.1", HttpServerPort = _stub.Port, UserName = "admin", Password = password };
        }
    }
}
