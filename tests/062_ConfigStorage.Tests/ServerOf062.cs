using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Server.Tests;

namespace ConfigStorage.Tests
{
    /// <summary>
    /// The server program as its Main starts it, with its config storage, behind the licence check (this
    /// assembly's licence). The config: the administrator "admin" ("pw"), the operator "operator" ("op",
    /// may not configure), the servers' account and the channel Gate on this server.
    /// </summary>
    internal sealed class ServerOf062 : IDisposable
    {
        public static readonly Guid ChannelId = new Guid("22222222-3333-4444-5555-666666666666");
        public static readonly AuthInfo Admin = AuthInfo.CreateFromStrings("admin", MD5Helper.MD5HashWithCheckEmpty("pw"));
        public static readonly AuthInfo Operator = AuthInfo.CreateFromStrings("operator", MD5Helper.MD5HashWithCheckEmpty("op"));

        private readonly TestServer _server;

        public ServerOf062(Action<CommonConfig> configure = null)
        {
            var config = new CommonConfig { SuperUser = "system", SuperPass = "secret" };
            var administrators = new UserGroup { Id = Guid.NewGuid(), Name = "Administrators" };
            administrators.GrantRootPermissions();
            var operators = new UserGroup { Id = Guid.NewGuid(), Name = "Operators" };
            config.UserGroups.Add(administrators);
            config.UserGroups.Add(operators);
            config.Users.Add(new User { Id = Guid.NewGuid(), Name = "admin", PassHash = MD5Helper.MD5HashWithCheckEmpty("pw"), Group = administrators });
            config.Users.Add(new User { Id = Guid.NewGuid(), Name = "operator", PassHash = MD5Helper.MD5HashWithCheckEmpty("op"), Group = operators });
            _server = new TestServer(new[] { typeof(ServerOf062).Assembly, typeof(ServerArchive).Assembly });
            var server = new SecServer { Id = Guid.NewGuid(), Name = "This server", Ip = _server.Settings.Address, Port = _server.Settings.Port };
            config.Servers.Add(server);
            config.ChannelsConfig.RootSecObject.channels.Add(new SecChannel { Id = ChannelId, Name = "Gate" });
            config.ChannelsBindings[ChannelId] = new ChannelBindings { ServerId = server.Id };
            configure?.Invoke(config);
            _server.StoreConfig(config);
            _server.Start();
            // The server reports its licence, then its time zone to the storage as it starts (the last change it makes there).
            Guid ownId = Get<Gardalor.Config.ISingleServerConfigReader>().TryGetServerId();
            var watch = Stopwatch.StartNew();
            while (StoredConfig().GetServer(ownId)?.TimeZoneId == null && watch.Elapsed < TimeSpan.FromSeconds(10))
            {
                Thread.Sleep(100);
            }
        }

        public string Url
        {
            get { return _server.Url; }
        }

        public T Get<T>()
        {
            return _server.Host.ServiceLocator.GetService<T>();
        }

        /// <summary>The server's answers to the request; the server's refusal is thrown.</summary>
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

        public CommonConfig StoredConfig()
        {
            return (CommonConfig)Send(new GetConfigForConfigureRequest(null, Admin)).Single();
        }

        public HttpResponseMessage Http(HttpMethod method, string pathAndQuery, string user = "admin:pw", string body = null)
        {
            using (var client = new HttpClient())
            {
                var request = new HttpRequestMessage(method, Url + pathAndQuery);
                request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(user)));
                if (body != null)
                {
                    request.Content = new StringContent(body, Encoding.UTF8, "application/json");
                }
                HttpResponseMessage response = client.SendAsync(request).Result;
                response.Content.LoadIntoBufferAsync().Wait();
                return response;
            }
        }

        /// <summary>Waits (up to 20 s) until the condition on the server's running config holds.</summary>
        public bool WaitForRunningConfig(Func<CommonConfig, bool> condition)
        {
            var reader = Get<ICommonConfigReader>();
            var watch = Stopwatch.StartNew();
            while (watch.Elapsed < TimeSpan.FromSeconds(20))
            {
                if (condition(reader.GetCommonConfig()))
                {
                    return true;
                }
                Thread.Sleep(200);
            }
            return false;
        }

        public void Dispose()
        {
            _server.Dispose();
        }
    }

    /// <summary>The licence parameters the tests run the server behind the licence check with: 4 cameras.</summary>
    public class TestLicence : IService, ILicenseParametersReader
    {
        public static LicParams Parameters = new LicParams { SystemEdition = SystemEditions.Professional, MaxCameras = 4 };

        public Gardalor.ClientServer.LicenseInformation LicenseInformation { get; } = new Gardalor.ClientServer.LicenseInformation();

        public LicParams LicenseParameters
        {
            get { return Parameters; }
        }
    }
}
