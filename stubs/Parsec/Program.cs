// Runs the Parsec stand-in: mono Parsec.Stub.exe <port> [objects.json]
// objects.json: {"users":[{"domain","login","password"}],"orgUnits":[...],"persons":[...],
// "scheduleFixes":[{"personId","typeId"}],"accessPoints":[{"domain","token","name"}]}.
// Each line typed on the console is an event (JSON {"domain","topic","accessPoint","holder","code"})
// handed to the domain's pull points; "stop" ends it.
using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace Stubs.Parsec
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            using (var stub = new ParsecServerStub(int.Parse(args[0])))
            {
                if (args.Length > 1)
                {
                    JObject objects = JObject.Parse(File.ReadAllText(args[1]));
                    foreach (JObject user in (JArray)objects["users"] ?? new JArray()) stub.AddUser((string)user["domain"], (string)user["login"], (string)user["password"]);
                    foreach (JObject value in (JArray)objects["orgUnits"] ?? new JArray()) stub.AddOrgUnit(value);
                    foreach (JObject value in (JArray)objects["persons"] ?? new JArray()) stub.AddPerson(value);
                    foreach (JObject fix in (JArray)objects["scheduleFixes"] ?? new JArray()) stub.AddScheduleFix((string)fix["personId"], (int)fix["typeId"]);
                    foreach (JObject point in (JArray)objects["accessPoints"] ?? new JArray()) stub.AddAccessPoint((string)point["domain"], (string)point["token"], (string)point["name"]);
                }

                Console.WriteLine("Parsec stand-in on " + stub.Url);
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "stop")
                {
                    if (line.Trim().Length == 0) continue;
                    JObject e = JObject.Parse(line);
                    stub.RaiseEvent((string)e["domain"], (string)e["topic"], (string)e["accessPoint"], (string)e["holder"], (int?)e["code"]);
                    Console.WriteLine("event raised");
                }
            }
        }
    }
}
