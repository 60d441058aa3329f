using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using ActivationServerStandIn;
using Configurator.LicenseInstall;
using Configurator.LicenseInstall.Models;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ClientServer.LicenseInstall;
using Xunit;

/// <summary>
/// The licence install wizard, against a request handler on 127.0.0.1 that stands for the video server
/// (no key with a licence attached) and the activation service's stand-in, which refuses.
/// </summary>
public class LicenseInstallTests
{
    private static readonly AuthInfo Admin = AuthInfo.CreateFromStrings("root", "hash");

    private const string HostC2V = "<hasp_info><host AdminMode=\"1\" crc=\"42\" /></hasp_info>";

    /// <summary>Runs what the steps post back to their "UI thread" on the test's thread, as the window's dispatcher would.</summary>
    private sealed class StepLoop : SynchronizationContext
    {
        private readonly BlockingCollection<Tuple<SendOrPostCallback, object>> _posted = new BlockingCollection<Tuple<SendOrPostCallback, object>>();

        public override void Post(SendOrPostCallback d, object state)
        {
            _posted.Add(Tuple.Create(d, state));
        }

        public void RunUntil(Func<bool> done)
        {
            while (!done())
            {
                Tuple<SendOrPostCallback, object> posted;
                Assert.True(_posted.TryTake(out posted, TimeSpan.FromSeconds(30)), "the wizard stopped without reaching the step");
                posted.Item1(posted.Item2);
            }
        }
    }

    [Fact]
    public void OnlineSoftKeyActivationEndsInTheActivationServicesRefusal()
    {
        var serverRequests = new List<object>();
        using (var server = LoopbackHttpServer.ForRequests(request =>
        {
            lock (serverRequests)
            {
                serverRequests.Add(request);
            }
            if (request is ServerInfoRequest)
            {
                return new object[] { new ServerInfoEx { IsOnlineLicenseActivationSupported = true } };
            }
            if (request is AvailableLicenseKeysRequest)
            {
                return new object[] { new List<LicenseKeyInfo>() };
            }
            return new object[] { request is C2VRequest ? HostC2V : (object)new GardalorException("No licence key is attached") };
        }))
        using (var activationService = new RefusingActivationService())
        {
            string activationServiceUrl = server.Url.Replace(":" + server.Port, ":" + FreePort());
            activationService.Start(activationServiceUrl);
            var loop = new StepLoop();
            SynchronizationContext.SetSynchronizationContext(loop);
            var serverUrls = new ServerUrls(server.Url);
            var installer = new LicenseInstaller(server.Url, new ServerLicenseKeysInfoProvider(serverUrls, Admin),
                new ActivationServiceProvider(activationServiceUrl),
                new ServerLicensingDisabledFeatures(new ServerPlatformDisabledModules()), (code, bytes) => null);
            LicenseInstallStepVm step = null;
            var result = (LicenseInstallResults?)null;
            installer.TaskLaunched += next =>
            {
                using (step)
                {
                }
                step = next;
                step.Run();
            };
            installer.Finished += licenseInstallResult => result = licenseInstallResult;

            installer.Start();
            Assert.IsType<ChoiceUsbOrSoftKeyVm>(step);
            step.GoNext();
            Assert.IsType<ChoiceOnlineOrOfflineVm>(step);
            step.GoNext();
            loop.RunUntil(() => step is HaspKeyActivationCodeEntererVm);
            var codeEnterer = (HaspKeyActivationCodeEntererVm)step;
            Assert.False(codeEnterer.IsSwitchToLicenseKeysSelectorEnabled);
            codeEnterer.ActivationCode = " 6f9619ff-8b86-d011-b42d-00cf4fc964ff\u200b";
            codeEnterer.GoNext();
            loop.RunUntil(() => step is FinishedStepVm);

            var error = Assert.IsType<ErrorOccuredVm>(step);
            Assert.Equal(LicenseInstallErrors.SoftKeyOnlineErrorWhenActivation, error.LicenseInstallError);
            Assert.Equal(new[] { typeof(ServerInfoRequest), typeof(AvailableLicenseKeysRequest), typeof(C2VRequest) },
                serverRequests.Select(request => request.GetType()));
            Assert.Null(((C2VRequest)serverRequests[2]).KeyId);
            step.GoNext();
            Assert.Equal(LicenseInstallResults.Canceled, result);
        }
    }

    private static int FreePort()
    {
        var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        listener.Start();
        int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    [Fact]
    public void HostC2VNeedsAdminModeAndANonZeroCrc()
    {
        Assert.Throws<GardalorException>(() => C2VConverter.ValidateAndConvertHostC2V(null));
        Assert.Throws<GardalorException>(() => C2VConverter.ValidateAndConvertHostC2V("<hasp_info><host crc=\"42\" /></hasp_info>"));
        Assert.Throws<GardalorException>(() => C2VConverter.ValidateAndConvertHostC2V("<hasp_info><host AdminMode=\"1\" crc=\"0\" /></hasp_info>"));

        byte[] bytes = C2VConverter.ValidateAndConvertHostC2V(HostC2V);
        Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, bytes.Take(3));
        Assert.Equal(HostC2V, Encoding.UTF8.GetString(bytes, 3, bytes.Length - 3));
    }

    [Fact]
    public void PacketizedRequestHoldsTheC2VsUnderTheActivationCodeWithKeyTypeLanguageAndDisabledModules()
    {
        var activationCode = Guid.NewGuid();
        var c2Vs = new List<HaspKeyC2V>
        {
            new HaspKeyC2V(C2VType.Key, new byte[] { 1, 2 }),
            new HaspKeyC2V(C2VType.Host, new byte[] { 3 })
        };

        byte[] packet = LicensePacketizer.PacketizeC2Vs(c2Vs, activationCode, LicenseKeyTypes.Network,
            new ServerLicensingDisabledFeatures(new ServerPlatformDisabledModules()));

        using (var archive = new ZipArchive(new MemoryStream(packet)))
        {
            Func<string, byte[]> entry = name =>
            {
                using (var stream = archive.GetEntry(name).Open())
                using (var memory = new MemoryStream())
                {
                    stream.CopyTo(memory);
                    return memory.ToArray();
                }
            };
            string request = activationCode.ToString("D") + ".McKeyRequest";
            Assert.Equal(new[] { "key_" + request, request, "keyType", "language", "serverDisabledModules.xml" }, archive.Entries.Select(e => e.FullName));
            Assert.Equal(new byte[] { 1, 2 }, entry("key_" + request));
            Assert.Equal(new byte[] { 3 }, entry(request));
            Assert.Equal("Network", Encoding.UTF8.GetString(entry("keyType")));
            Assert.Contains("ServerPlatformDisabledModules", Encoding.UTF8.GetString(entry("serverDisabledModules.xml")));
        }
    }

    [Fact]
    public void OfflineGuardantLicenceFileMustStartWithTheSelectedKeysId()
    {
        var vm = new GuardantKeyOfflineLicenseReceiverVm(new GuardantKeyInfo(0x01020304));
        byte[] installed = null;
        int mismatches = 0;
        vm.SuccessReceivedLicenseBytes += bytes => installed = bytes;
        vm.LicenceFileNotMatchUsbId += () => mismatches++;

        vm.UsbKeyLicenseData = new byte[] { 4, 3, 2 };
        vm.GoNext();
        vm.UsbKeyLicenseData = new byte[] { 1, 2, 3, 4, 9 };
        vm.GoNext();
        Assert.Equal(2, mismatches);
        Assert.Null(installed);

        vm.UsbKeyLicenseData = new byte[] { 4, 3, 2, 1, 9 };
        Assert.True(vm.CanNext);
        vm.GoNext();
        Assert.Equal(new byte[] { 4, 3, 2, 1, 9 }, installed);
    }

    [Fact]
    public void KeySelectorOffersKeysOfItsTypeActivatedFirstThenLocal()
    {
        var keys = new List<LicenseKeyInfo>
        {
            new LicenseKeyInfo { Id = 1, LicenseKeyType = LicenseKeyTypes.HaspUsb, IsNetworkKey = true, IsActivated = true },
            new LicenseKeyInfo { Id = 2, LicenseKeyType = LicenseKeyTypes.HaspUsb },
            new LicenseKeyInfo { Id = 3, LicenseKeyType = LicenseKeyTypes.SoftKey, IsActivated = true },
            new LicenseKeyInfo { Id = 4, LicenseKeyType = LicenseKeyTypes.HaspUsb, IsActivated = true }
        };
        var vm = new LicenseKeysAvailableSelectorVm(new ServerLicenseKeysInfoProvider(new ServerUrls("http://127.0.0.1:1"), Admin),
            LicenseKeyTypes.HaspUsb, false, keys);
        LicenseKeyInfo chosen = null;
        vm.Success += key => chosen = key;

        vm.Run();

        Assert.Equal(new ulong[] { 4, 1, 2 }, vm.AvailableKeys.Select(key => key.Id));
        Assert.True(vm.CanNext);
        vm.GoNext();
        Assert.Equal(4UL, chosen.Id);
    }
}
