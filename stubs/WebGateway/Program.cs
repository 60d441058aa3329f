// Stands in for the web gateway that serves the server's web sites (the server hands it archivefragments,
// archiveevents and the other site requests): runs StandInWebServer until Enter.
//   WebGateway.exe <port> <folder>
using System;

namespace Stubs
{
    public static class WebGatewayProgram
    {
        public static void Main(string[] args)
        {
            using (var server = new StandInWebServer(int.Parse(args[0]), args[1]))
            {
                Console.WriteLine("Web gateway stand-in on " + server.Url + ", answers from " + args[1] + "; Enter stops");
                Console.ReadLine();
            }
        }
    }
}
