// Runs the Paxton stand-in: mono Paxton.Stub.exe <port> <user> <password> [lists.json]
// lists.json: {"doors":{...},"users":[...],"devices":[...],"operators":[...]}. Each console line is a
// live event (JSON) pushed to the subscribed clients; "stop" ends it.
using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace Stubs.Paxton
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            using (var stub = new PaxtonServerStub(args[1], args[2], int.Parse(args[0])))
            {
                if (args.Length > 3)
                {
                    foreach (JProperty list in JObject.Parse(File.ReadAllText(args[3])).Properties()) stub.Lists[list.Name] = list.Value;
                }

                Console.WriteLine("Paxton stand-in on http://127.0.0.1:" + stub.Port + "/");
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "stop")
                {
                    if (line.Trim().Length == 0) continue;
                    stub.SendLiveEvent(JObject.Parse(line));
                    Console.WriteLine("live event sent to " + stub.ConnectionCount + " client(s); doors opened so far: " + string.Join(",", stub.OpenedDoors));
                }
            }
        }
    }
}
