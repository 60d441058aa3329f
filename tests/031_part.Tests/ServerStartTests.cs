using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using Gardalor.Config;
using Xunit;

namespace Server.Tests
{
    public class ServerStartTests
    {
        [Fact]
        public void TheServerStartsThePartsServicesWithTheLiteEditionAndStopsCleanly()
        {
            var parts = new[] { typeof(FeatureFlags).Assembly, typeof(LicenseKeyReader).Assembly };
            using (var client = new HttpClient())
            {
                var server = new TestServer(parts).Start();
                try
                {
                    // The parts' IService classes are found and started, 031's own through its module's mappings.
                    Assert.Contains(server.Application.Services, service => service is FeatureFlags);
                    Assert.Contains(server.Application.Services, service => service is LicenseKeyReader);
                    Assert.Contains(server.Application.Services, service => service is RtChannelsHandler);

                    // 073's edition registrar maps the edition updater, which brings a config to Lite.
                    var updater = server.Host.ServiceLocator.Resolve<IProductEditionUpdater>();
                    var config = new CommonConfig { ProductEdition = ProductEditions.Monoblock };
                    var juniors = new UserGroup { Id = Guid.NewGuid(), IsJuniorAdmin = true, ForbiddenPlans = { Guid.NewGuid() } };
                    config.UserGroups.Add(juniors);
                    Assert.True(updater.NeedToUpdate(config));
                    updater.Update(config);
                    Assert.Equal(ProductEditions.Lite, config.ProductEdition);
                    Assert.True(juniors.FullConfigAccess);
                    Assert.Empty(juniors.ForbiddenPlans);
                    Assert.False(updater.NeedToUpdate(config));

                    // The request host listens on the settings' address and port.
                    Assert.Equal(HttpStatusCode.NotFound, client.GetAsync(server.Url + "/nothing").Result.StatusCode);
                }
                finally
                {
                    server.Dispose();
                }
                Assert.ThrowsAny<Exception>(() => client.GetAsync(server.Url + "/nothing").Result);
            }
        }
    }
}
