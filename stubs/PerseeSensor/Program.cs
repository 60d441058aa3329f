// Stands in for the Persee 3D people-counting sensor (see SensorStandIn). Start:
//   mono PerseeSensor.exe [address=127.0.0.1] [password=] [mountHeight=2800]
// It listens on port 12345, the sensor's port. Type "in N" or "out N" for people crossing its line,
// "quit" to stop.
using System;
using System.Net;

namespace PerseeSensor
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            IPAddress address = IPAddress.Parse(args.Length > 0 ? args[0] : "127.0.0.1");
            string password = args.Length > 1 ? args[1] : "";
            short mountHeight = args.Length > 2 ? short.Parse(args[2]) : (short)2800;
            using (var sensor = new SensorStandIn(address, 12345, password, mountHeight))
            {
                sensor.Log += line => Console.WriteLine(line);
                Console.WriteLine($"sensor on {address}:12345");
                string command;
                while ((command = Console.ReadLine()) != null && command != "quit")
                {
                    string[] words = command.Split(' ');
                    if (words.Length == 2 && int.TryParse(words[1], out int count))
                    {
                        sensor.Cross(words[0] == "in" ? count : 0, words[0] == "out" ? count : 0);
                    }
                }
            }
        }
    }
}
