// Stands in for the push notification service: the pushes the server sends (POST /push) are kept in
// {folder}/push.received; /unregistered answers {folder}/unregistered (XML) when there is one. Runs
// StandInWebServer until Enter.
//   PushService.exe <port> <folder>
using System;

namespace Stubs
{
    public static class PushServiceProgram
    {
        public static void Main(string[] args)
        {
            using (var server = new StandInWebServer(int.Parse(args[0]), args[1]))
            {
                Console.WriteLine("Push service stand-in on " + server.Url + ", pushes kept in " + args[1] + "; Enter stops");
                Console.ReadLine();
            }
        }
    }
}
