// Stands in for the smart assistant service on 127.0.0.1: the hub the video servers connect to
// ("SmartAssistantCommunicationHub" at /signalr), which hands them its users' requests (ProcessRequest:
// a command name, its parameters and the system user it acts for) and takes their answers
// (PostServerResponse), person notices (PostNotifyPerson), configs (UpdateConfigs) and supported
// commands (UpdateServerCapabilities).
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Stubs.SignalRHub;

namespace Stubs.SmartAssistant
{
    public sealed class SmartAssistantStub : IDisposable
    {
        private const string Hub = "SmartAssistantCommunicationHub";
        private readonly SignalRHubServer _server;

        public SmartAssistantStub(int port = 0)
        {
            _server = new SignalRHubServer(port) { Invoked = OnInvoked };
        }

        public int Port => _server.Port;

        public string Url => "http://127.0.0.1:" + Port + "/";

        public int ConnectionCount => _server.ConnectionCount;

        /// <summary>Each hub method a server called with its arguments, in order.</summary>
        public List<Tuple<string, JArray>> Calls { get; } = new List<Tuple<string, JArray>>();

        public event Action<string, JArray> Called;

        /// <summary>Hands every connected server a user's request.</summary>
        public Guid SendRequest(string type, JObject parameters, string userName, string password)
        {
            Guid requestId = Guid.NewGuid();
            _server.Broadcast(Hub, "ProcessRequest", new JObject
            {
                ["RequestId"] = requestId, ["Type"] = type, ["Parameters"] = parameters,
                ["AuthInfo"] = new JObject { ["UserName"] = userName, ["Password"] = password }
            });
            return requestId;
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        private JToken OnInvoked(string hub, string method, JArray args)
        {
            lock (Calls)
            {
                Calls.Add(Tuple.Create(method, args));
            }
            Called?.Invoke(method, args);
            return method == "UpdateConfigs" || method == "UpdateServerCapabilities" ? (JToken)true : null;
        }
    }
}
