using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Server.Tests;

namespace Gardalor010.Tests
{
    /// <summary>
    /// The server as its Main starts it, with 010_Gardalor and the video export stand-in among its parts and, unless a test asks for
    /// the licence key stand-in, this test assembly (its licence reader and terminator). The common
    /// config has the user "admin" ("pw", may configure and see episodes) and the system account; the
    /// server is the config's server with this server's id (GlobalSettings.GetServerId).
    /// </summary>
    internal sealed class ServerOf010 : IDisposable
    {
        public static readonly AuthInfo Admin = AuthInfo.CreateFromStrings("admin", "pw");
        public static readonly Guid ChannelId = new Guid("11111111-2222-3333-4444-555555555555");

        private readonly TestServer _server;

        public ServerOf010(Action<CommonConfig> configure = null, bool licensed = true, Action<string> prepareDataFolder = null)
        {
            TestTerminator.Calls.Clear();
            var config = new CommonConfig { SuperUser = "system", SuperPass = "secret" };
            config.Users.Add(new User
            {
                Name = "admin",
                PassHash = MD5Helper.MD5HashWithCheckEmpty("pw"),
                Group = new UserGroup { CanConfigure = true, CanAccessArchiveEpisodes = true }
            });
            var channel = new SecChannel { Id = ChannelId, Name = "Gate", MulticastEnabled = true, MulticastGroup = "239.1.2.3" };
            config.ChannelsConfig.RootSecObject.channels.Add(channel);
            configure?.Invoke(config);
            Assembly licence = licensed ? typeof(ServerOf010).Assembly : typeof(LicenseKeyReader).Assembly;
            _server = new TestServer(new[] { typeof(MulticastServer).Assembly, typeof(ServerArchive).Assembly, licence }, config);
            var server = new SecServer { Id = Guid.NewGuid(), Name = "This server" };
            config.Servers.Add(server);
            server.Ip = _server.Settings.Address;
            server.Port = _server.Settings.Port;
            server.Id = GlobalSettings.GetServerId();
            ChannelBindings bindings;
            if (!config.ChannelsBindings.TryGetValue(ChannelId, out bindings))
            {
                config.ChannelsBindings[ChannelId] = bindings = new ChannelBindings();
            }
            bindings.ServerId = server.Id;
            new CommonConfigController().SetCommonConfig(config);
            Gardalor.ClientServer.GlobalSettings.ServerSettings = null;
            prepareDataFolder?.Invoke(_server.DataFolder);
            _server.Start();
        }

        public string Url
        {
            get { return _server.Url; }
        }

        public string DataFolder
        {
            get { return _server.DataFolder; }
        }

        public T Get<T>()
        {
            return _server.Host.ServiceLocator.GetService<T>();
        }

        public void ChangeStoredConfig(Action<CommonConfig> change)
        {
            _server.ChangeStoredConfig(change);
        }

        /// <summary>Sends the request to the server and returns what it answers.</summary>
        public List<object> Send(Request request)
        {
            request.ServerUrls = new ServerUrls(Url);
            var answers = new List<object>();
            using (var connection = new ArchiveConnection(request))
            {
                object answer;
                while ((answer = connection.ReceiveObject()) != null)
                {
                    answers.Add(answer);
                }
            }
            return answers;
        }

        /// <summary>GET on the server's web API as admin.</summary>
        public HttpResponseMessage Get(string pathAndQuery, string accept = null)
        {
            using (var client = new HttpClient())
            {
                var request = new HttpRequestMessage(HttpMethod.Get, Url + pathAndQuery);
                request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes("admin:pw")));
                if (accept != null)
                {
                    request.Headers.Accept.ParseAdd(accept);
                }
                return client.SendAsync(request).Result;
            }
        }

        public void Dispose()
        {
            _server.Dispose();
            GlobalSettings.ServerSettings = null;
        }
    }

    /// <summary>Keeps the program's ends a test asks for instead of ending the test run.</summary>
    public class TestTerminator : IService, IApplicationTerminator
    {
        public static readonly List<string> Calls = new List<string>();

        public void TerminateApplication(int exitCode, string reason)
        {
            lock (Calls)
            {
                Calls.Add(exitCode + " " + reason);
            }
        }
    }
}
