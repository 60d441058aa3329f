// Runs the RusGuard stand-in: mono RusGuard.Stub.exe <port> [persons.json]
// persons.json: {"groups":[{"id","name","parentId"}],"employees":[{"id","firstName","secondName","lastName",
// "groupId","removed","photos":["file"...]}],"networks":[{"id","name","servers":[{"id","name","drivers":
// [{"id","name","parentId"}]}]}]}, photo files beside it. Each line typed on the console is an event of the
// log (JSON with LogMessage's fields); "stop" ends it.
using System;
using System.IO;
using System.Linq;
using CalraTec;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Stubs.RusGuard
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            using (var stub = new RusGuardServerStub(int.Parse(args[0])))
            {
                if (args.Length > 1)
                {
                    Load(stub, args[1]);
                }

                Console.WriteLine("RusGuard stand-in on " + stub.ServiceUrl);
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "stop")
                {
                    if (line.Trim().Length == 0) continue;
                    long id = stub.AddEvent(JsonConvert.DeserializeObject<LogMessage>(line));
                    Console.WriteLine("event " + id + " added");
                }
            }
        }

        private static void Load(RusGuardServerStub stub, string file)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(file));
            JObject persons = JObject.Parse(File.ReadAllText(file));
            foreach (JToken group in persons["groups"] ?? new JArray())
            {
                stub.AddGroup((string)group["id"], (string)group["name"], (string)group["parentId"]);
            }

            foreach (JToken employee in persons["employees"] ?? new JArray())
            {
                byte[][] photos = (employee["photos"] ?? new JArray()).Select(p => File.ReadAllBytes(Path.Combine(folder, (string)p))).ToArray();
                stub.AddEmployee((string)employee["id"], (string)employee["firstName"], (string)employee["secondName"], (string)employee["lastName"],
                    (string)employee["groupId"], (bool?)employee["removed"] ?? false, photos);
            }

            foreach (JToken network in persons["networks"] ?? new JArray())
            {
                stub.AddNetwork((string)network["id"], (string)network["name"]);
                foreach (JToken server in network["servers"] ?? new JArray())
                {
                    stub.AddServer((string)network["id"], (string)server["id"], (string)server["name"]);
                    foreach (JToken driver in server["drivers"] ?? new JArray())
                    {
                        stub.AddDriver((string)server["id"], (string)driver["id"], (string)driver["name"], (string)driver["parentId"]);
                    }
                }
            }
        }
    }
}
