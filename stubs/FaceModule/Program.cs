// Starts the face module stand-in: FaceModuleStandIn.exe <prefix> <login> <password> [state file].
using System;

internal static class Program
{
    private static int Main(string[] args)
    {
        if (args.Length < 3)
        {
            Console.Error.WriteLine("FaceModuleStandIn <prefix, such as http://127.0.0.1:8092/> <login> <password> [state file]");
            return 2;
        }
        using (var server = new FaceModuleServer(args[0], args[1], args[2], args.Length > 3 ? args[3] : null))
        {
            server.Start();
            Console.WriteLine("Face module API on " + args[0] + "; Enter stops");
            Console.ReadLine();
        }
        return 0;
    }
}
