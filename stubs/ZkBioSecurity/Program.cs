// Runs the ZKBio Security stand-in: mono ZkBioSecurity.Stub.exe <port> <access token> [objects.json]
// objects.json: {"devices":[...],"doors":[...],"readers":[...]}. Each line typed on the console is a
// transaction (JSON) added to the log; "stop" ends it.
using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace Stubs.ZkBioSecurity
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            using (var stub = new ZkBioSecurityServerStub(args[1], int.Parse(args[0])))
            {
                if (args.Length > 2)
                {
                    JObject objects = JObject.Parse(File.ReadAllText(args[2]));
                    foreach (JObject device in (JArray)objects["devices"] ?? new JArray()) stub.AddDevice(device);
                    foreach (JObject door in (JArray)objects["doors"] ?? new JArray()) stub.AddDoor(door);
                    foreach (JObject reader in (JArray)objects["readers"] ?? new JArray()) stub.AddReader(reader);
                }

                Console.WriteLine("ZKBio Security stand-in on http://127.0.0.1:" + stub.Port + "/");
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "stop")
                {
                    if (line.Trim().Length == 0) continue;
                    stub.AddEvent(JObject.Parse(line));
                    Console.WriteLine("event added");
                }
            }
        }
    }
}
