// Runs the smart assistant stand-in: mono SmartAssistant.Stub.exe <port> <login> <password> [photos folder].
// Each console line "<command> <parameters as JSON>" (getfaces {"Portion":10,"Module":"m"}, getsysteminfo {},
// notifywhen/facecome {"PersonId":..,"Module":..,"UserId":..}, ...) goes to the connected servers as the
// system user given; "stop" ends it. What the servers call is printed; person photos are saved as JPEG files.
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Stubs.SmartAssistant
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string folder = args.Length > 3 ? args[3] : ".";
            using (var assistant = new SmartAssistantStub(int.Parse(args[0])))
            {
                assistant.Called += (method, arguments) => Print(method, arguments, folder);
                Console.WriteLine("Smart assistant stand-in on " + assistant.Url + " (hub at /signalr)");
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "stop")
                {
                    string[] words = line.Trim().Split(new[] { ' ' }, 2);
                    if (words[0].Length == 0) continue;
                    JObject parameters = words.Length > 1 ? JObject.Parse(words[1]) : new JObject();
                    Guid requestId = assistant.SendRequest(words[0], parameters, args[1], args[2]);
                    Console.WriteLine(words[0] + " " + requestId + " sent to " + assistant.ConnectionCount + " server(s)");
                }
            }
        }

        private static void Print(string method, JArray arguments, string folder)
        {
            var notice = arguments.Count > 0 ? arguments[0] as JObject : null;
            var photo = notice?["Payload"]?["PhotoBase64"];
            if (method == "PostNotifyPerson" && photo != null && ((string)photo).Length > 0)
            {
                byte[] jpeg = Convert.FromBase64String((string)photo);
                string file = Path.Combine(folder, (string)notice["Payload"]["PersonId"] + ".jpg");
                File.WriteAllBytes(file, jpeg);
                notice["Payload"]["PhotoBase64"] = jpeg.Length + " bytes, saved as " + file;
            }
            Console.WriteLine(method + ": " + arguments.ToString(Formatting.None));
        }
    }
}
