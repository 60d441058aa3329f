// Stands in for the Observer, an outside program that shows its own list of cameras and asks the gate
// video bridge to open their video (the program can't be had here). It calls the bridge's service over
// the contract of 065 (IObserverWindowService, net.tcp) with its own process id. Start:
//   mono Observer.exe <bridge url> realtime <server address> <server port> <camera index> [top left width height]
//   mono Observer.exe <bridge url> archive <server address> <server port> <camera index> <start time, UTC> [top left width height]
using System;
using System.Diagnostics;
using System.Globalization;
using System.ServiceModel;
using Gate.Common;

namespace Observer
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string url = args[0];
            var camera = new CameraInfo(args[2], int.Parse(args[3]), int.Parse(args[4]));
            bool archive = args[1] == "archive";
            int geometryAt = archive ? 6 : 5;
            WindowGeometry geometry = args.Length >= geometryAt + 4
                ? new WindowGeometry(double.Parse(args[geometryAt], CultureInfo.InvariantCulture), double.Parse(args[geometryAt + 1], CultureInfo.InvariantCulture),
                    double.Parse(args[geometryAt + 2], CultureInfo.InvariantCulture), double.Parse(args[geometryAt + 3], CultureInfo.InvariantCulture))
                : null;
            int processId = Process.GetCurrentProcess().Id;

            var factory = new ChannelFactory<IObserverWindowService>(new NetTcpBinding(SecurityMode.None), url);
            IObserverWindowService bridge = factory.CreateChannel();
            if (archive)
            {
                DateTime start = DateTime.Parse(args[5], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
                bridge.ShowArchiveWindow(geometry, camera, start, processId);
            }
            else
            {
                bridge.ShowRealTimeWindow(geometry, camera, processId);
            }
            ((IClientChannel)bridge).Close();
            factory.Close();
            Console.WriteLine($"asked {url} for the {(archive ? "archive" : "live")} window of camera {camera.CameraIndex} of {camera.ServerAddress}:{camera.ServerPort} (Observer process {processId})");
            return 0;
        }
    }
}
