using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.ClientServer;
using Gardalor.ClientServer.RemoteClientControl;
using Gardalor.ClientServer.SelfDiagnostics;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using Gardalor.RealTimeFrameProviding.SaveableEvents.UserActions;
using Gardalor.Scenario;
using Gardalor.SelfDiagnostics;
using Gardalor.SelfDiagnostics.Issues;
using Newtonsoft.Json;
using Xunit;

namespace ConfigStorage.Tests
{
    /// <summary>Desktop clients and video wall commands, the server's self-diagnostics and users' scenarios.</summary>
    public class RemoteClientsAndDiagnosticsTests
    {
        [Fact]
        public void AMonitorsMessageGoesToTheServerItsClientIsOnOrIsRefusedWhenNoneHasIt()
        {
            using (var server = new ServerOf062())
            {
                Guid monitor = Guid.NewGuid();
                Assert.Throws<ClientNotFoundExecuteException>(() => server.Send(new SetMessageOnMonitorRequest(null, ServerOf062.Admin, monitor, "hello")));

                Guid otherServer = Guid.NewGuid();
                var clients = new ServerRemoteClientsInfo { ServerId = otherServer, Clients = { new RemoteClientInfo { MonitorId = monitor, UserName = "guard" } } };
                server.Send(new ConfigStorage.Requests.SaveClientsInfoToStorageRequest(null, ServerOf062.Admin, otherServer, JsonConvert.SerializeObject(clients)));

                var known = (SystemRemoteClientsInfo)server.Send(new SystemRemoteClientsInfoRequest(null, ServerOf062.Admin)).Single();
                Assert.Equal(monitor, known.Servers.Single().Clients.Single().MonitorId);
                ClientNotFoundExecuteException refused = Assert.Throws<ClientNotFoundExecuteException>(
                    () => server.Send(new SetMessageOnMonitorRequest(null, ServerOf062.Admin, monitor, "hello")));
                Assert.Contains(otherServer.ToString(), refused.Message);
            }
        }

        [Fact]
        public void TheIssuesTheServerFoundAreListedAndAForcedRemovalEndsThem()
        {
            using (var server = new ServerOf062())
            {
                server.Get<SelfDiagnosticsService>().PushNegativeIssue(new IssueState(IssueCode.ServerHighLoadCpu) { Source = "Monitor", IssueKeyInfo = "95" });

                var issue = ((List<SelfDiagnosticsIssue>)server.Send(new SelfDiagnosticsGetIssuesRequest(null, ServerOf062.Admin)).Single()).Single();
                Assert.Equal(SelfDiagnosticsIssueStatus.Detected, issue.SelfDiagnosticsIssueStatus);
                server.Send(new SelfDiagnosticsForceRemoveIssueRequest(null, ServerOf062.Admin, issue));
                Assert.Equal(SelfDiagnosticsIssueStatus.TherapyCompleted,
                    ((List<SelfDiagnosticsIssue>)server.Send(new SelfDiagnosticsGetIssuesRequest(null, ServerOf062.Admin)).Single()).Single().SelfDiagnosticsIssueStatus);
                server.Send(new SelfDiagnosticsForceRemoveIssueRequest(null, ServerOf062.Admin, issue));
                Assert.Empty((List<SelfDiagnosticsIssue>)server.Send(new SelfDiagnosticsGetIssuesRequest(null, ServerOf062.Admin)).Single());
            }
        }

        [Fact]
        public void AUserScenarioOfAChannelRunsAndAnUnknownOneFails()
        {
            var scenario = new UserScenario { Id = Guid.NewGuid(), Name = "Lights" };
            using (var server = new ServerOf062(config => config.ChannelsConfig.GetChannel(ServerOf062.ChannelId).UserScenarios.Add(scenario)))
            {
                var events = new List<CoreEvent>();
                server.Get<CoreEventsDistributor>().CoreEventDistributed += events.Add;

                var ran = (UserScenarioStatusResponse)server.Send(new RunUserScenarioRequest(null, ServerOf062.Admin, ServerOf062.ChannelId, scenario.Id)).Single();
                var unknown = (UserScenarioStatusResponse)server.Send(new RunUserScenarioRequest(null, ServerOf062.Admin, ServerOf062.ChannelId, Guid.NewGuid())).Single();

                Assert.Equal(UserScenarioStatus.OK, ran.Status);
                Assert.Equal(UserScenarioStatus.Fail, unknown.Status);
                Assert.Equal("Lights", ((UserScenariosEvent)events.Single().RawEvent).UserScenario.Name);
            }
        }
    }
}
