/*
 * Runs the integration against a live server from a console. It opens a session, saves raw JSON
 * for devices, device groups, doors and door groups to files, loads the same data through
 * BiostarDataLoader and prints the counts. It then logs every pushed message and appends it to a
 * log file until an empty one arrives. Every async call is blocked with .Result, so the whole run
 * is synchronous on the calling thread.
 */
using System;
using System.Net.Http;
using Newtonsoft.Json;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Net;
using System.Threading;
using Torvinix.Biostar2.Settings;
using Torvinix.Biostar2.Settings.ChannelSettings;

namespace Torvinix.Biostar2
{
    public class ConsoleTest
    {
        public static void RunTest()
        {
            RunSession("192.168.100.140", 444, "user", "PASSWORD_PLACEHOLDER", true);
        }

        public static void RunSession(String host, int httpPort, String user, String pass, bool isSecure)
        {
            // Each protocol is ORed in, so whatever the process already enabled stays enabled and
            // TLS 1.0, 1.1 and 1.2 are added. This has to happen before the first HTTPS connection
            // is made.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.ServicePointManager.SecurityProtocol | SecurityProtocolType.Tls;
            System.Net.ServicePointManager.SecurityProtocol = System.Net.ServicePointManager.SecurityProtocol | SecurityProtocolType.Tls11;
            System.Net.ServicePointManager.SecurityProtocol = System.Net.ServicePointManager.SecurityProtocol | SecurityProtocolType.Tls12;

            // The code below logs through the static BiostarPlugin.Logger, which stays null until
            // the plugin's Initialize or this line sets it.
            BiostarPlugin.Logger = new ConsoleLogger();
            Console.WriteLine("Test Start");

            BiostarGeneralSettings genSettings = new BiostarGeneralSettings()
            {
                ServerPath = host,
                HttpServerPort = httpPort,
                IsSecureConnectionEnabled = isSecure,
                UserName = user,
                Password = pass
            };

            try
            {
                ApiClient wsms = new ApiClient(genSettings);

                string date = DateTime.UtcNow.ToString("yyyy-MM-dd-hh_mm_ss");

                using (var sw = new StreamWriter($"Biostar2.Messages.{date}.log"))
                {
                    // A failed connect or receive surfaces through .Result as an
                    // AggregateException and is logged by the catch below.
                    using (var wsms_session = wsms.CreateSessionAsync(CancellationToken.None).Result)
                    {
                        ExecuteSimpleDownload(genSettings, wsms_session, date);

                        BiostarPlugin.Logger.LogInfo("Received and parsed devices. Starting event loop.");

                        while (true)
                        {
                            var data = wsms_session.ReceiveAsync(CancellationToken.None).Result;
                            BiostarPlugin.Logger.LogInfo($"Received message: \r\n " + data);

                            // Flushing after each write keeps every message received so far on
                            // disk, even if the process is killed mid-loop.
                            sw.WriteLine(data);
                            sw.Flush();

                            // The empty message is written to the log before the loop stops; short
                            // of that, the loop runs until an exception ends it.
                            if (string.IsNullOrEmpty(data)) break;

                            BiostarEvent bioMsg;
                            BiostarMessageParser.LogMessageReceived(data, out bioMsg);
                        }
                    }
                }

                BiostarPlugin.Logger.LogInfo("Closed bs Session");
            }
            catch (Exception ex)
            {
                BiostarPlugin.Logger.LogException(ex, "Error in BiostarTestApp");
            }
        }

        /// <summary>
        /// All four JSON files share dateStr with the message log, which groups one run's output
        /// together; File.WriteAllText overwrites any file with the same name.
        /// </summary>
        private static void ExecuteSimpleDownload(BiostarGeneralSettings generalSettings, ApiSession wsms_session, String dateStr)
        {
            var client = new SimpleHttpClient(generalSettings.BaseHttpUrl, wsms_session.SessionId);

            var devicesJson = client.ParseHttpResponse(@"/api/devices").Result;
            System.IO.File.WriteAllText($"Biostar2.devices.{dateStr}.json", devicesJson);

            var deviceGroupsJson = client.ParseHttpResponse(@"/api/device_groups").Result;
            System.IO.File.WriteAllText($"Biostar2.device_groups.{dateStr}.json", deviceGroupsJson);

            var doorsJson = client.ParseHttpResponse(@"/api/doors").Result;
            System.IO.File.WriteAllText($"Biostar2.doors.{dateStr}.json", doorsJson);

            var doorGroupsJson = client.ParseHttpResponse(@"/api/door_groups").Result;
            System.IO.File.WriteAllText($"Biostar2.door_groups.{dateStr}.json", doorGroupsJson);

            BiostarDataLoader handler = new BiostarDataLoader(client);
            var devices = handler.GetDevices().Result;
            var devGroups = handler.GetDeviceGroups().Result;
            var doors = handler.GetDoors().Result;
            var doorGroups = handler.GetDoorGroups().Result;

            System.Console.WriteLine($"Parsed devices={devices.Count}, devGroups={devGroups.Count}, doors={doors.Count}, doorGroups={doorGroups.Count}");
        }
    }
}
