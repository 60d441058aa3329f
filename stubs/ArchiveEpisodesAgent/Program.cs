// Stands in for the archive episodes agent: runs ArchiveEpisodesAgentStub until Enter.
//   ArchiveEpisodesAgent.exe <port> <episodes folder> <login> <password>
using System;

namespace Stubs.ArchiveEpisodesAgent
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            using (var agent = new ArchiveEpisodesAgentStub(int.Parse(args[0]), args[1], args[2], args[3]))
            {
                Console.WriteLine("Archive episodes agent stand-in on ws://127.0.0.1:" + agent.Port + "/ws, episodes from " + args[1] + "; Enter stops");
                Console.ReadLine();
            }
        }
    }
}
