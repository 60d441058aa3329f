using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.RealTimeFrameProviding;
using HoneywellProWatchPlugin.EventReceiving;
using HoneywellProWatchPlugin.Settings;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Stubs.SignalRHub;
using Xunit;

namespace HoneywellProWatchPlugin.Tests
{
    public class ProWatchTests : IDisposable
    {
        private readonly SignalRHubServer _hub = new SignalRHubServer { Credentials = "operator:secret" };
        private readonly PluginHost _host = new PluginHost(new McLogManager(null), new NewtonsoftJsonConverter());

        public ProWatchTests()
        {
            _host.LoadPlugins(new[] { typeof(ObjectConversionHelper).Assembly, typeof(ProWatchEvent).Assembly });
        }

        public void Dispose()
        {
            _hub.Dispose();
        }

        [Fact]
        public async Task ChannelsShareOneSubscriptionAndRaiseItsEventsAndAlarms()
        {
            var first = new ConcurrentQueue<RawEvent>();
            var second = new ConcurrentQueue<RawEvent>();
            EventProcessor one = Start(Settings("secret"), first);
            EventProcessor two = Start(Settings("secret"), second);
            Assert.True(await WaitUntil(() => _hub.ConnectionCount == 1));
            await Task.Delay(500);
            Assert.Equal(1, _hub.ConnectionCount);
            Assert.True(await WaitUntil(() => Listens(one) && Listens(two)));

            _hub.Broadcast("EventHub", "eventReceived", JObject.Parse("{\"EventDesc\":\"Valid badge\",\"EventCode\":12,\"HardwareType\":2,\"HardwareID\":\"D-7\","
                + "\"LogicalDevice\":{\"Description\":\"Main door\",\"Location\":\"Lobby\"},\"Badge\":{\"LastName\":\"Smith\",\"FirstName\":\"Anna\"},\"Card\":{\"CardNumber\":\"4411\",\"CardStatus\":1}}"));
            _hub.Broadcast("EventHub", "alarmReceived", JObject.Parse("{\"EventDesc\":\"Door forced\",\"IsAlarm\":true}"));
            Assert.True(await WaitUntil(() => first.Count == 2 && second.Count == 2), first.Count + "/" + second.Count);
            one.Stop();
            two.Stop();

            string text = first.First().GetDescription(null).Text;
            Assert.Contains("Valid badge", text);
            Assert.Contains("Smith Anna", text);
            Assert.Contains("Main door", text);
            Assert.Contains("Door forced", first.Last().GetDescription(null).Text);
            Assert.True(await WaitUntil(() => _hub.ConnectionCount == 0), "connections left: " + _hub.ConnectionCount);
        }

        [Fact]
        public async Task ChangedSettingsReplaceTheSharedSubscription()
        {
            var raised = new ConcurrentQueue<RawEvent>();
            EventProcessor wrong = Start(Settings("wrong"), new ConcurrentQueue<RawEvent>());
            await Task.Delay(1000);
            Assert.Equal(0, _hub.ConnectionCount);

            EventProcessor right = Start(Settings("secret"), raised);
            Assert.True(await WaitUntil(() => _hub.ConnectionCount == 1));
            Assert.True(await WaitUntil(() => Listens(right)));
            _hub.Broadcast("EventHub", "eventReceived", JObject.Parse("{\"EventDesc\":\"Valid badge\"}"));
            Assert.True(await WaitUntil(() => raised.Count == 1), "raised " + raised.Count + " connections " + _hub.ConnectionCount);
            right.Stop();
            wrong.Stop();
        }

        private EventProcessor Start(ProWatchGeneralSettings settings, ConcurrentQueue<RawEvent> raised)
        {
            var processor = (EventProcessor)Activator.CreateInstance(_host.EventProcessors.Single(), true);
            processor.EventSink = (rawEvent, immediately) => raised.Enqueue(rawEvent);
            processor.Start(new PluginSettings { generalSettings = JsonConvert.SerializeObject(settings) });
            return processor;
        }

        /// <summary>Whether the processor has subscribed to its shared client, which it does only once the client has connected.</summary>
        private static bool Listens(EventProcessor processor)
        {
            return processor.GetType().GetField("_facade", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(processor) != null;
        }

        private ProWatchGeneralSettings Settings(string password)
        {
            return new ProWatchGeneralSettings { ServerUrl = "http://127.0.0.1:" + _hub.Port + "/signalr", UserName = "operator", Password = password };
        }

        private static async Task<bool> WaitUntil(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
            {
                await Task.Delay(50);
            }

            return condition();
        }
    }
}
