// Stands in for the archive service (episodes, drives, GraphQL) that the server's archive-service
// proxy hands requests to: runs StandInWebServer until Enter.
//   ArchiveService.exe <port> <folder> <login> <password>
using System;

namespace Stubs
{
    public static class ArchiveServiceProgram
    {
        public static void Main(string[] args)
        {
            using (var server = new StandInWebServer(int.Parse(args[0]), args[1], args[2], args[3]))
            {
                Console.WriteLine("Archive service stand-in on " + server.Url + ", answers from " + args[1] + "; Enter stops");
                Console.ReadLine();
            }
        }
    }
}
