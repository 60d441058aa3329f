using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Xunit;

namespace Server.Tests
{
    public class RequestHostTests
    {
        private static readonly AuthInfo Admin = AuthInfo.CreateFromStrings("admin", "pw");

        private static CommonConfig ConfigWithAdmin()
        {
            var config = new CommonConfig();
            config.Users.Add(new User { Name = "admin", PassHash = MD5Helper.MD5HashWithCheckEmpty("pw") });
            return config;
        }

        /// <summary>The licence key stand-in, mapped after this assembly's test licence, is the server's licence reader: no key.</summary>
        private static TestServer StartServer()
        {
            return new TestServer(new[] { typeof(RequestHostTests).Assembly, typeof(LicenseKeyReader).Assembly }, ConfigWithAdmin()).Start();
        }

        private static List<object> Receive(Request request)
        {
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

        [Fact]
        public void NativeRequestsReachTheProcessorOfTheirTypeOverHttp()
        {
            using (TestServer server = StartServer())
            {
                var urls = new ServerUrls(server.Url);

                Assert.Equal(new object[] { 1L, 2L, 3L, 4L, 5L }, Receive(new CountRequest(urls, null, 5)));
                Assert.Equal(new object[] { "admin from 127.0.0.1" }, Receive(new WhoAmIRequest(urls, Admin)));
                Assert.Throws<ServerNotAuthentificatedException>(() => Receive(new WhoAmIRequest(urls, AuthInfo.CreateFromStrings("admin", "wrong"))));
                // No licence key is attached: a processor that needs a licence is refused.
                int executed = LicensedCommandProcessor.Executed;
                Assert.Throws<ServerLicenseException>(() => Receive(new LicensedCommand(urls, Admin)));
                Assert.Equal(executed, LicensedCommandProcessor.Executed);
            }
        }

        [Fact]
        public void ALicensedProcessorRunsOnlyWhileLicenceParametersAreInForce()
        {
            var licence = new LicenceReader();
            var binder = new ServiceBinder();
            binder.RegisterInstance<ILicenseParametersReader>(licence);
            using (var services = new ServiceContainer(binder))
            {
                var host = new RequestProcessorHost(services, new[] { typeof(LicensedCommandProcessor) });
                var request = new LicensedCommand(new ServerUrls("http://127.0.0.1"), null);
                var client = new ClientRequestData(null, "127.0.0.1", "127.0.0.1:80");

                Assert.Throws<ServerLicenseException>(() => host.ProcessNativeRequest(request, client, answer => { }));
                // Parameters that name no edition (as without a key) are no licence either.
                licence.LicenseParameters = new LicParams();
                Assert.Throws<ServerLicenseException>(() => host.ProcessNativeRequest(request, client, answer => { }));
                licence.LicenseParameters = new LicParams { SystemEdition = SystemEditions.Professional };
                int executed = LicensedCommandProcessor.Executed;
                host.ProcessNativeRequest(request, client, answer => { });
                Assert.Equal(executed + 1, LicensedCommandProcessor.Executed);
            }
        }

        [Fact]
        public void RawProcessorsAnswerTheirPathAndXmlQueriesThePathNamedAfterTheirClass()
        {
            using (TestServer server = StartServer())
            using (var client = new HttpClient())
            {
                Assert.Equal("hello", client.GetStringAsync(server.Url + "/echo?text=hello").Result);

                Assert.Equal(HttpStatusCode.Unauthorized, client.GetAsync(server.Url + "/private").Result.StatusCode);
                var request = new HttpRequestMessage(HttpMethod.Get, server.Url + "/private");
                request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes("admin:pw")));
                Assert.Equal("secret", client.SendAsync(request).Result.Content.ReadAsStringAsync().Result);

                string query = client.GetStringAsync(server.Url + "/greeting?text=hi").Result;
                Assert.Contains("success=\"1\"", query);
                Assert.Contains("<field name=\"text\">hi</field>", query);
                Assert.Contains("success=\"0\" msg=\"No text field\"", client.GetStringAsync(server.Url + "/greeting").Result);
                Assert.Equal(HttpStatusCode.NotFound, client.GetAsync(server.Url + "/unknown").Result.StatusCode);
            }
        }

        private sealed class LicenceReader : ILicenseParametersReader
        {
            public LicParams LicenseParameters { get; set; }

            public Gardalor.ClientServer.LicenseInformation LicenseInformation { get; } = new Gardalor.ClientServer.LicenseInformation();
        }
    }
}
