using System;
using System.IO;
using System.ServiceProcess;
using Gardalor;
using Xunit;

namespace Server.Tests
{
    public class ServiceInstallerTests
    {
        [Fact]
        public void TheWindowsServiceTakesItsNameFromTheDataFolderElseTheGivenName()
        {
            AppDataPaths.DataFolder = Path.Combine(Path.GetTempPath(), "installer-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(AppDataPaths.DataFolder);
            Type installerType = typeof(InstallationModule).Assembly.GetType("BrirarelServiceInstaller");

            var unnamed = (ServiceInstaller)Activator.CreateInstance(installerType, "GardalorServer");
            Assert.Equal("GardalorServer", unnamed.ServiceName);
            Assert.Equal(ServiceStartMode.Automatic, unnamed.StartType);

            // Only the first line counts, trimmed; it names, shows and describes the service.
            File.WriteAllText(Path.Combine(AppDataPaths.DataFolder, "ServiceName.txt"), "  Video server 2 \nsecond line");
            var named = (ServiceInstaller)Activator.CreateInstance(installerType, "GardalorServer");
            Assert.Equal("Video server 2", named.ServiceName);
            Assert.Equal("Video server 2", named.DisplayName);
            Assert.Equal("Video server 2", named.Description);
        }
    }
}
