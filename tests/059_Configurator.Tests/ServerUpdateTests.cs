using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using Configurator;
using Configurator.ServerUpdate;
using Configurator.ServerUpdate.FileSystem;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.FileSystem;
using Gardalor.Server;
using Gardalor.ServerUpdate.Requests;
using Xunit;

public class ServerUpdateTests : IDisposable
{
    private readonly string _root = Path.Combine(Path.GetTempPath(), "ServerUpdateTests" + Guid.NewGuid().ToString("N"));

    public ServerUpdateTests()
    {
        Directory.CreateDirectory(_root);
    }

    public void Dispose()
    {
        Directory.Delete(_root, true);
    }

    /// <summary>A common installer as a self-extracting zip: description, script, metadata and the files it names.</summary>
    private string MakeCommonInstaller(ServerEditions edition, bool withDescription = true)
    {
        var files = new Dictionary<string, string>
        {
            ["setup.iss"] = "AppName=Gardalor Lite\nAppVersion=6.2.1",
            ["CommonInstallerMetadata.xml"] =
                "<Installers>" +
                "<InstallerItems InstallationType=\"WithInstallation\" Platform=\"x64\"><InstallerItem>Server_x64.exe</InstallerItem></InstallerItems>" +
                "<InstallerItems InstallationType=\"WithInstallation\" Platform=\"x86\"><InstallerItem>Server_x86.exe</InstallerItem></InstallerItems>" +
                "<InstallerItems InstallationType=\"StandAlone\" Platform=\"x64\"><InstallerItem>Standalone_x64.exe</InstallerItem></InstallerItems>" +
                "<InstallerItems InstallationType=\"StandAlone\" Platform=\"x86\"><InstallerItem>Standalone_x86.exe</InstallerItem></InstallerItems>" +
                "</Installers>",
            ["Server_x64.exe"] = "server x64",
            ["Server_x86.exe"] = "server x86",
            ["Standalone_x64.exe"] = "standalone x64",
            ["Standalone_x86.exe"] = "standalone x86",
            ["Updater.exe"] = "updater",
            ["UpdaterCommon.dll"] = "updater common",
            ["ClientUpdateInstaller_x64.exe"] = "client",
        };
        if (withDescription)
        {
            files[UpdateUnpacker.DescriptionFileName] =
                "<CommonInstallerDescription><ServerEdition>" + edition + "</ServerEdition></CommonInstallerDescription>";
        }
        var path = Path.Combine(_root, "installer.exe");
        using (var archive = ZipFile.Open(path, ZipArchiveMode.Create))
        {
            foreach (var file in files)
            {
                using (var writer = new StreamWriter(archive.CreateEntry(file.Key).Open()))
                {
                    writer.Write(file.Value);
                }
            }
        }
        return path;
    }

    private UpdateUnpackedEventArgs Unpack(string installer, ServerEditions currentEdition, out UpdateUnpackException error)
    {
        var unpacker = new UpdateUnpacker(Path.Combine(_root, "CommonInstallerFiles"), currentEdition);
        UpdateUnpackedEventArgs unpacked = null;
        UpdateUnpackException failure = null;
        unpacker.UpdateUnpackSuccess += args => unpacked = args;
        unpacker.UpdateUnpackError += exception => failure = exception;
        unpacker.Unpack(installer);
        error = failure;
        return unpacked;
    }

    [Fact]
    public async Task AnInstallerIsUnpackedAndPackedIntoOnePackagePerServerType()
    {
        var unpacked = Unpack(MakeCommonInstaller(ServerEditions.Lite), ServerEditions.Lite, out _);
        Assert.Equal("6.2.1", unpacked.UpdateVersion);
        Assert.Equal(ServerEditions.Lite, unpacked.UpdateServerEdition);

        var source = new DirectoryWrapper(Path.Combine(_root, "CommonInstallerFiles"));
        var destination = new DirectoryWrapper(Path.Combine(_root, "PreparedUpdatePackages"));
        var preparer = new UpdatePacketPreparer(source, destination, new FileArchiver());
        await preparer.PrepareAllPackagesAsync(unpacked.UpdateVersion, unpacked.UpdateServerEdition, unpacked.CurrentServerEdition);

        Assert.True(preparer.IsPackagesReady);
        Assert.Equal(4, destination.GetFiles("Update_*.zip").Length);
        using (var server = ZipFile.OpenRead(preparer.GetPreparedPackage(AvailableServerTypes.ServerX86Lite).FullPath))
        using (var standalone = ZipFile.OpenRead(preparer.GetPreparedPackage(AvailableServerTypes.StandaloneX64Lite).FullPath))
        {
            var serverFiles = server.Entries.Select(entry => entry.Name).ToList();
            Assert.Contains("Server_x86.exe", serverFiles);
            Assert.Contains("Updater.exe", serverFiles);
            Assert.DoesNotContain("Server_x64.exe", serverFiles);
            Assert.DoesNotContain("ClientUpdateInstaller_x64.exe", serverFiles);
            Assert.Contains(serverFiles, name => name.StartsWith("Update_") && name.EndsWith(".xml"));
            Assert.Contains("ClientUpdateInstaller_x64.exe", standalone.Entries.Select(entry => entry.Name));
        }

        // A later start finds the packages again.
        var later = new UpdatePacketPreparer(source, destination, new FileArchiver());
        Assert.True(later.SearchReadyPackages());
        Assert.Equal("6.2.1", later.PreparedPackagesVersion);
        Assert.True(later.GetPreparedPackage(AvailableServerTypes.ServerX64Lite).IsExist);
    }

    [Fact]
    public void AnInstallerWithoutDescriptionOrOfAnotherProductIsRefused()
    {
        Assert.Null(Unpack(MakeCommonInstaller(ServerEditions.Lite, withDescription: false), ServerEditions.Lite, out var missing));
        Assert.Equal(UnpackUpdatingError.IncorrectCommonInstaller, missing.UnpackUpdatingError);

        File.Delete(Path.Combine(_root, "installer.exe"));
        Assert.Null(Unpack(MakeCommonInstaller(ServerEditions.Lite), ServerEditions.Trial, out var otherProduct));
        Assert.Equal(UnpackUpdatingError.IncorrectProductType, otherProduct.UnpackUpdatingError);
    }

    [Fact]
    public void AServerTakenOutOfTheListLeavesTheUpdateStatus()
    {
        var kept = new SecServer { Id = Guid.NewGuid(), Name = "kept", Ip = "127.0.0.1", Port = 1 };
        var removed = new SecServer { Id = Guid.NewGuid(), Name = "removed", Ip = "127.0.0.1", Port = 1 };
        using (var model = ServersUpdateModel.CreateAndRun(new List<SecServer> { kept, removed }, new ServerCredentials("http://127.0.0.1:1", AuthInfo.CreateFromStrings("root", "pass"))))
        {
            model.SetServers(new List<SecServer> { kept });

            Assert.Equal(new[] { "kept" }, model.GetUpdateStatus().ServersUpdateInfo.Select(info => info.ServerName));
        }
    }

    [Fact]
    public async Task APackageIsUploadedToTheServer()
    {
        var package = Path.Combine(_root, "package.zip");
        File.WriteAllBytes(package, new byte[] { 1, 2, 3, 4 });
        var received = new List<PushServerUpdatePacketRequest>();
        using (var server = LoopbackHttpServer.ForRequests(request =>
        {
            received.Add((PushServerUpdatePacketRequest)request);
            return new object[0];
        }))
        {
            var secServer = new SecServer { Id = Guid.NewGuid(), Ip = "127.0.0.1", Port = server.Port };
            var sender = new ServerUpdatePacketSender();
            SendPacketToServerResult result = null;
            var progress = new List<int>();
            sender.SendingCompleted += sent => result = sent;
            sender.ProgressChanged += sending => progress.Add(sending.Progress);

            await sender.SendUpdatePacketToServerAsync(secServer, AuthInfo.CreateFromStrings("root", "pass"), new FileWrapper(package), NetworkProtocol.Http);

            Assert.Equal(new byte[] { 1, 2, 3, 4 }, received.Single().PacketData);
            Assert.Equal("root", received.Single().AuthInfo.UserName);
            Assert.True(result.IsSuccess);
            Assert.Equal(secServer.Id, result.TargetServerId);
            Assert.Equal(new[] { 0, 100 }, progress);
        }
    }
}
