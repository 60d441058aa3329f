// Stands in for an IP camera: runs CameraDeviceStandIn on 127.0.0.1 until Enter.
//   CameraDevice.exe <httpPort> <rtspPort> <discoveryPort> <name> [login password]
using System;

namespace Stubs
{
    public static class CameraDeviceProgram
    {
        public static void Main(string[] args)
        {
            string login = args.Length > 4 ? args[4] : null;
            string password = args.Length > 5 ? args[5] : null;
            using (var camera = new CameraDeviceStandIn(int.Parse(args[0]), int.Parse(args[1]), int.Parse(args[2]), args[3], login, password))
            {
                Console.WriteLine("Camera stand-in '" + args[3] + "': web port " + camera.HttpPort + ", RTSP port " + camera.RtspPort +
                                  ", WS-Discovery on 127.0.0.1:" + camera.DiscoveryPort + "; Enter stops");
                Console.ReadLine();
            }
        }
    }
}
