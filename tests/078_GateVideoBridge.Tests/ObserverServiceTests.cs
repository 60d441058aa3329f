using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using Gardalor;
using Gardalor.Config;
using Gardalor.ProductVersionCheck;
using Gate.VideoBridge;
using Gate.VideoBridge.Common;
using Gate.VideoBridge.Services;
using Xunit;

namespace GateVideoBridge.Tests
{
    public class ObserverServiceTests
    {
        /// <summary>
        /// The bridge's WindowPresenterService can't be loaded under Mono (its fields hold WPF windows):
        /// the program's service host is run with a service that records the calls instead.
        /// </summary>
        [Fact]
        public void TheObserversCallsReachTheProgramsServiceHostThroughTheContract()
        {
            var service = new RecordingService();
            string url = "net.tcp://127.0.0.1:" + FreePort() + "/GateBridge";
            ServiceHost host = WindowPresenterApp.StartObserverService(service, url);
            try
            {
                int observer = Observer(url, "realtime 127.0.0.1 18080 2 10 20 640 480");
                Observer(url, "archive 127.0.0.1 18080 3 2026-01-02T03:04:05");

                Assert.True(SpinWait.SpinUntil(() => service.Calls.Count == 2, 15000));
                Assert.Equal("live 127.0.0.1:18080 #2 at 20,10 640x480 from " + observer, service.Calls[0]);
                Assert.StartsWith("archive 127.0.0.1:18080 #3 from 2026-01-02 03:04:05Z from ", service.Calls[1]);
            }
            finally
            {
                host.Close();
            }
        }

        [Fact]
        public void AServerOfAnotherProductOrProtocolVersionIsRefused()
        {
            ProductChecker checker = ProductChecker.GetInstance();
            string product = ProductChecker.GetServerProductType();
            Assert.True(checker.CheckServerClientProductType(product, null, null, null, "Bridge").IsSuccessful());
            Assert.True(checker.CheckServerClientProductType(product, ProductChecker.ProtocolVersion, product, product, "Bridge").IsSuccessful());
            ProductCheckResult otherProduct = checker.CheckServerClientProductType(product, ProductChecker.ProtocolVersion, "Other", "Other", "Bridge");
            Assert.False(otherProduct.IsSuccessful());
            Assert.Contains("Other", otherProduct.GetMessage());
            ProductCheckResult otherVersion = checker.CheckServerClientProductType(product, "12", product, product, "Bridge");
            Assert.False(otherVersion.IsSuccessful());
            Assert.Contains("12", otherVersion.GetMessage());
        }

        private static int Observer(string url, string arguments)
        {
            string observer = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Observer.exe");
            using (Process process = Process.Start(new ProcessStartInfo("mono", "\"" + observer + "\" " + url + " " + arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, output);
                return process.Id;
            }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
        private sealed class RecordingService : WindowPresenterApp.IWindowPresenterProgram
        {
            public readonly System.Collections.Generic.List<string> Calls = new System.Collections.Generic.List<string>();

            public void ShowRealTimeWindow(Gate.Common.WindowGeometry geometry, Gate.Common.CameraInfo camera, int observerProcessId)
            {
                lock (Calls) Calls.Add($"live {camera.ServerAddress}:{camera.ServerPort} #{camera.CameraIndex} at {geometry.Left},{geometry.Top} {geometry.Width}x{geometry.Height} from {observerProcessId}");
            }

            public void ShowArchiveWindow(Gate.Common.WindowGeometry geometry, Gate.Common.CameraInfo camera, DateTime archiveStartTimeUtc, int observerProcessId)
            {
                lock (Calls) Calls.Add($"archive {camera.ServerAddress}:{camera.ServerPort} #{camera.CameraIndex} from {archiveStartTimeUtc:u} from {observerProcessId}");
            }

            public void ShowRealTimeWindow(Guid channelId, int observerProcessId)
            {
            }

            public void CloseAllWindows()
            {
            }
        }
    }
}
