// Runs the Orion Pro stand-in: mono OrionPro.Stub.exe <port> <login> <password> [objects.json]
// objects.json: {"persons":[...],"companies":[...],"sections":[...],"items":[...],"eventTypes":[...],"events":[...]}.
// Each line typed on the console is an event (JSON) added to the log; an event without "EventDate"
// is dated now. "stop" ends it.
using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace Stubs.OrionPro
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            using (var stub = new OrionProServerStub(int.Parse(args[0])))
            {
                stub.AddUser(args[1], args[2]);
                if (args.Length > 3)
                {
                    JObject objects = JObject.Parse(File.ReadAllText(args[3]));
                    foreach (JObject value in (JArray)objects["persons"] ?? new JArray()) stub.AddPerson(value);
                    foreach (JObject value in (JArray)objects["companies"] ?? new JArray()) stub.AddCompany(value);
                    foreach (JObject value in (JArray)objects["sections"] ?? new JArray()) stub.AddSection(value);
                    foreach (JObject value in (JArray)objects["items"] ?? new JArray()) stub.AddItem(value);
                    foreach (JObject value in (JArray)objects["eventTypes"] ?? new JArray()) stub.AddEventType(value);
                    foreach (JObject value in (JArray)objects["events"] ?? new JArray()) stub.AddEvent(value);
                }

                Console.WriteLine("Orion Pro stand-in on " + stub.Url + "/soap/IOrionPro");
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "stop")
                {
                    if (line.Trim().Length == 0) continue;
                    JObject orionEvent = JObject.Parse(line);
                    if (orionEvent["EventDate"] == null) orionEvent["EventDate"] = DateTime.Now;
                    stub.AddEvent(orionEvent);
                    Console.WriteLine("event added");
                }
            }
        }
    }
}
