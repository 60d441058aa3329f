using System.Linq;
using Server.Tests;
using Xunit;

namespace PlatformServices.Tests
{
    /// <summary>061's services join the server program: its host creates them from the parts beside it.</summary>
    public class ServerPlatformServicesTests
    {
        [Fact]
        public void TheServerCreatesThePlatformServicesOfThePart()
        {
            using (var server = new TestServer(new[] { typeof(DefaultDescriptionService).Assembly, typeof(LicenseKeyReader).Assembly }).Start())
            {
                Assert.Contains(server.Application.Services, service => service is DefaultDescriptionService);
                Assert.Contains(server.Application.Services, service => service is ICertificateBinder);
                var description = (IDescriptionService)server.Host.ServiceLocator.GetService(typeof(IDescriptionService));
                Assert.IsType<DefaultDescriptionService>(description);
                Assert.False(description.TryGetDisplayText(out string text));
                Assert.Equal(string.Empty, text);
                Assert.NotNull(server.Host.ServiceLocator.GetService(typeof(ICertificateBinder)));
                Assert.NotNull(server.Host.ServiceLocator.GetService(typeof(Gardalor.Security.ICertificateProvider)));
            }
        }
    }
}
