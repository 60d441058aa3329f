// Stands in for a Pro-Watch server's event hub ("EventHub" at /signalr, basic sign-in):
// mono HoneywellProWatch.Stub.exe <port> <user> <password>. Each console line "event {json}" or
// "alarm {json}" (a PwEvent) is pushed to the subscribed clients; "stop" ends it.
using System;
using Newtonsoft.Json.Linq;
using Stubs.SignalRHub;

namespace Stubs.HoneywellProWatch
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            using (var hub = new SignalRHubServer(int.Parse(args[0])) { Credentials = args[1] + ":" + args[2] })
            {
                Console.WriteLine("Pro-Watch stand-in on http://127.0.0.1:" + hub.Port + "/signalr");
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "stop")
                {
                    int space = line.IndexOf(' ');
                    if (space < 0) continue;
                    string kind = line.Substring(0, space);
                    hub.Broadcast("EventHub", kind == "alarm" ? "alarmReceived" : "eventReceived", JObject.Parse(line.Substring(space + 1)));
                    Console.WriteLine(kind + " sent to " + hub.ConnectionCount + " client(s)");
                }
            }
        }
    }
}
