using System;
using Gardalor;
using Server.Tests;
using Xunit;

namespace DordeTec.Tests
{
    /// <summary>The command line (-run_client, -run_config) and the client's start with the local server's credentials.</summary>
    public class CommandLineTests
    {
        [Fact]
        public void RunClientStartsTheClientOnTheLocalServerWithTheQuotedCredentials()
        {
            RecordingClient.Install();
            CommandDispatcher.RegisterHandler(new CommandLineHandler());
            CommandDispatcher.Dispatch(new[] { "-run_client", "\"bob smith\"", "\"pw\"", "-fullscreen", "ignored" });
            string[] arguments = RecordingClient.WaitForArguments();
            Assert.Equal(new[] { "-server", "127.0.0.1", "-port", "8080", "-user", "bob smith", "-usertype", "program", "-ph", "pw", "-fullscreen" }, arguments);
        }

        [Fact]
        public void WithoutPasswordTheClientIsStartedWithoutItAndAnUnknownCommandIsNotCarriedOut()
        {
            RecordingClient.Install();
            var handler = new CommandLineHandler();
            Assert.Throws<UnknownCommandException>(() => handler.ExcecuteCommand(new CommandLine(new[] { "-run_other", "x" })));
            handler.ExcecuteCommand(new CommandLine(new[] { "-run_client", "admin" }));
            Assert.Equal(new[] { "-server", "127.0.0.1", "-port", "8080", "-user", "admin", "-usertype", "program" }, RecordingClient.WaitForArguments());
        }

        [Fact]
        public void AutoStartWaitsForTheServerThenStartsTheClientAsTheCommandLinesUser()
        {
            RecordingClient.Install();
            using (var server = new TestServer(new[] { typeof(ServerRegistry).Assembly, typeof(LicenseKeyReader).Assembly }).Start())
            {
                var args = CommandLineArgs.Parse(new[] { "-server", "127.0.0.1", "-port", server.Settings.Port.ToString(), "-user", "oper", "-ph", "5f4dcc3b", "-usertype", "ExternalUser" });
                new AutoStartClient(args).AutoStartAsync();
                Assert.Equal(new[] { "-server", "127.0.0.1", "-port", server.Settings.Port.ToString(), "-user", "oper", "-usertype", "ExternalUser", "-ph", "5f4dcc3b" },
                    RecordingClient.WaitForArguments());
            }
        }

        [Fact]
        public void WithoutUserOrPasswordHashNothingIsStartedAutomatically()
        {
            RecordingClient.Install();
            new AutoStartClient(CommandLineArgs.Parse(new[] { "-server", "127.0.0.1", "-port", "8080", "-user", "oper" })).AutoStartAsync();
            new AutoStartClient(null).AutoStartAsync();
            Assert.Null(RecordingClient.WaitForArguments(1500));
        }
    }
}
