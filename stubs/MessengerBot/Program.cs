// Runs the messenger bot service stand-in: mono MessengerBot.Stub.exe <port> <login> <passwordHash> [frames folder].
// Console lines hand the connected servers requests: "frame <channelId> [dd.MM.yyyy HH:mm:ss]" (an archive
// frame at that local time), "live <channelId>", "info"; "stop" ends it. What the servers call is printed;
// frames are saved as JPEG files in the frames folder (the current one by default).
using System;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Stubs.MessengerBot
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string folder = args.Length > 3 ? args[3] : ".";
            using (var bot = new BotServiceStub(args[1], args[2], int.Parse(args[0])))
            {
                bot.Called += (method, argument) => Print(method, argument, folder);
                Console.WriteLine("Bot service stand-in on " + bot.Url + " (hub at /signalr)");
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "stop")
                {
                    string[] words = line.Trim().Split(new[] { ' ' }, 2);
                    string[] rest = words.Length > 1 ? words[1].Split(new[] { ' ' }, 2) : new string[0];
                    DateTime time = rest.Length > 1 ? DateTime.ParseExact(rest[1], "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture) : DateTime.Now;
                    string type = words[0] == "frame" ? "getarchiveframe" : words[0] == "live" ? "getrealtimeframe" : words[0] == "info" ? "getserverinfo" : null;
                    if (type == null) continue;
                    Guid requestId = bot.SendRequest(type, rest.Length > 0 ? Guid.Parse(rest[0]) : Guid.Empty, time);
                    Console.WriteLine(type + " " + requestId + " sent to " + bot.ConnectionCount + " server(s)");
                }
            }
        }

        private static void Print(string method, JToken argument, string folder)
        {
            var frame = argument as JObject;
            if (method == "PostFrame" && frame != null && frame["Frame"] != null && frame["Frame"].Type == JTokenType.String)
            {
                byte[] jpeg = Convert.FromBase64String((string)frame["Frame"]);
                string file = Path.Combine(folder, (string)frame["RequestId"] + ".jpg");
                File.WriteAllBytes(file, jpeg);
                frame["Frame"] = jpeg.Length + " bytes, saved as " + file;
            }
            Console.WriteLine(method + ": " + (argument ?? JValue.CreateNull()).ToString(Formatting.None));
        }
    }
}
