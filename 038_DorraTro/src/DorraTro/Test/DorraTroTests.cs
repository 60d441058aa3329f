/*
 * Runs a console check of the integration. It connects with retry and saves the room and device
 * list as raw JSON, then parses it. It then polls access events about once a second, writing each
 * batch as indented JSON to the console and to a log file. An unauthorized error inside the
 * AggregateException from a blocking .Result is logged as token expiry, and the outer loop
 * reconnects; any other error ends the run through the outer catch. A helper at the top converts
 * between UTC and the server's local-time text.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using ExternalSystems.Common;
using ExternalSystems.Common.Events;
using Newtonsoft.Json;
using DorraTro.Settings.GeneralSettings;

public static class DorraTroDateTimeHelper
{
    private const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

    /// <summary>
    /// AssumeLocal reads the text in this machine's time zone before converting it. On a UTC+3
    /// machine, 12:00:00 becomes 09:00:00 UTC. Text that does not match the 24-hour invariant
    /// format exactly throws FormatException.
    /// </summary>
    public static DateTime ParseLocalToUtc(string str)
        // Время из DorraTro приходит в LocalTime
    {
        var parsedLocalTime = DateTime.ParseExact(str, DateTimeFormat,
            System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeLocal);
        return parsedLocalTime.ToUniversalTime();
    }

    /// <summary>
    /// Inverse of ParseLocalToUtc. ToLocalTime treats a value with Kind Unspecified as UTC, and a
    /// value with Kind Local is formatted unchanged.
    /// </summary>
    public static string FormatLocal(this DateTime timeUtc)
    {
        return timeUtc.ToLocalTime().ToString(DateTimeFormat,
            System.Globalization.CultureInfo.InvariantCulture);
    }
}

namespace DorraTro.Test
{
    public class ConsoleTest
    {
        public static void RunWithDefaults()
        {
            RunConnectionTest("192.168.100.93", 80, "admin", "",
                false);
        }

        public static void RunConnectionTest(string host, int port, string userName, string password,
            bool isSecureConnectionEnabled)
        {
            // Adds TLS 1.0, 1.1 and 1.2 to the process-wide set without removing protocols already
            // enabled.
            System.Net.ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls;
            System.Net.ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls11;
            System.Net.ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;

            // Set before any connection, because this harness never calls
            // DorraTroPlugin.Initialize, which otherwise supplies the logger.
            DorraTroPlugin.Logger = new ConsoleLogger();
            Console.WriteLine("Test Start");

            var cancelTokenSource = new CancellationTokenSource();
            var generalSettings = new DorraTroGeneralSettings
            {
                ServerPath = host,
                HttpServerPort = port,
                IsSecureConnectionEnabled = isSecureConnectionEnabled,
                UserName = userName,
                Password = password
            };

            try
            {
                var dorraTroSessionCreator = new DorraTroConnector(generalSettings);
                // Taken once per run, so each reconnection reuses the same file names. The
                // StreamWriter constructor used below starts the events file afresh each time.
                var dateTime = DateTime.Now.ToString("yyyy-MM-dd-hh_mm_ss");

                while (!cancelTokenSource.Token.IsCancellationRequested)
                {
                    DorraTroPlugin.Logger.LogInfo("Connection start");

                    try
                    {
                        // .Result blocks and wraps any failure in an AggregateException, which is
                        // what the catch below examines.
                        using (var fileEventsSw = new StreamWriter("DorraTro.Events." + dateTime + ".log"))
                        using (var velvivikSession = dorraTroSessionCreator.ConnectWithRetryAsync(cancelTokenSource.Token).Result)
                        {
                            DorraTroPlugin.Logger.LogInfo("Connection session created");

                            DorraTroPlugin.Logger.LogInfo("Receive and parse devices");
                            ReceiveDevices(velvivikSession, dateTime, cancelTokenSource.Token);

                            DorraTroPlugin.Logger.LogInfo("Start event receiving");
                            ReceiveEvents(velvivikSession, fileEventsSw, cancelTokenSource.Token);
                        }
                    }
                    catch (AggregateException ex)
                    {
                        // Unauthorized errors are only logged, so the while loop reconnects. The
                        // first other inner exception is rethrown, which leaves both loops for the
                        // outer catch.
                        foreach (var innerException in ex.InnerExceptions)
                        {
                            if (innerException is HttpUnauthorizedException)
                                DorraTroPlugin.Logger.LogInfo("DorraTro. Token expired");
                            else
                                throw innerException;
                        }
                    }
                }

                DorraTroPlugin.Logger.LogInfo("End connection");
            }
            catch (Exception exc)
            {
                DorraTroPlugin.Logger.LogException(exc, "Error in DorraTroTestApp");
            }
        }

        /// <summary>
        /// Chains the session through DorraTroResourceClient, EventSystemEventsProvider and
        /// EventReceiver, with the receiver and its logic sharing the UTC time provider.
        /// </summary>
        private static void ReceiveEvents(RestClient session, StreamWriter streamWriter,
            CancellationToken cancellationToken)
        {
            var eventReceiverLogic = new EventReceiverLogic<AccessEventRecord>(UtcDateTimeProvider.Instance);
            // Fixed pause between polls; PollingPeriodMs is not consulted here.
            var msTimeout = 1000;
            var resourceClient = new DorraTroResourceClient(session);
            var eventsProvider = new EventSystemEventsProvider(resourceClient);
            var eventReceiver = new EventReceiver<AccessEventRecord>(eventsProvider,
                eventReceiverLogic, UtcDateTimeProvider.Instance);

            while (!cancellationToken.IsCancellationRequested)
            {
                var receivedEvents = eventReceiver.ReceiveEventsAsync(cancellationToken).Result;
                var message = JsonConvert.SerializeObject(receivedEvents, Formatting.Indented);
                DorraTroPlugin.Logger.LogInfo("Received message: \r\n " + message);
                streamWriter.WriteLine(message);
                // Flushing after every batch keeps the file current while the loop runs.
                streamWriter.Flush();

                Thread.Sleep(msTimeout);
            }
        }

        private static void ReceiveDevices(RestClient session, string dateTime,
            CancellationToken cancellationToken)
        {
            // The raw response is saved first, then the same data is fetched again through
            // DorraTroApiHandler to be parsed, so two requests are made.
            var json = session.GetContentAsync("api/rooms/withDevices?", cancellationToken).Result;
            File.WriteAllText("DorraTro.devices." + dateTime + ".json", json);

            // === Devices query API ===
            var devicesApi = new DorraTroApiHandler(session);
            var devices = devicesApi.GetRoomsWithDevicesAsync(cancellationToken).Result;
            // First throws InvalidOperationException when either dictionary is empty. Only the
            // collection in the first entry is counted.
            var devicesList = devices.MonitorableObjectsByType.Values.First();
            var devicesGroupsList = devices.ExternalObjectsByType.Values.First();

            Console.WriteLine($"Parsed devices={devicesList.Count}, devGroups={devicesGroupsList.Count}");
        }
    }
}
