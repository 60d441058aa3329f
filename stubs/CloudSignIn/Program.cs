// Stand-in for the cloud sign-in service, as a program: CloudSignIn accounts.json [url]
// (url defaults to http://127.0.0.1:8089/; the client finds it through CloudServiceUrl / GARDALOR_CLOUD_URL).
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace CloudSignIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: CloudSignIn accounts.json [url]");
                return 2;
            }
            var accounts = JsonConvert.DeserializeObject<List<CloudAccount>>(File.ReadAllText(args[0]));
            string url = args.Length > 1 ? args[1] : "http://127.0.0.1:8089/";
            using (var service = new CloudSignInService(accounts))
            {
                service.Start(url);
                Console.WriteLine("Cloud sign-in stand-in on " + url + " with " + accounts.Count + " accounts; Enter ends it.");
                Console.ReadLine();
            }
            return 0;
        }
    }
}
