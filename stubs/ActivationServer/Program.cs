// Stand-in for the licence activation service, as a program: ActivationServerStandIn [url]
// (url defaults to http://127.0.0.1:8091/; the configurator finds it through its ActivationServiceUrl setting).
using System;

namespace ActivationServerStandIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string url = args.Length > 0 ? args[0] : "http://127.0.0.1:8091/";
            using (var service = new RefusingActivationService())
            {
                service.Start(url);
                Console.WriteLine("Activation service stand-in on " + url + " (refuses every command); Enter ends it.");
                Console.ReadLine();
            }
            return 0;
        }
    }
}
