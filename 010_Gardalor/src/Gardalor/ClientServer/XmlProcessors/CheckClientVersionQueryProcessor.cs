/*
 * Answers an unauthenticated XML query on whether a client version may connect. The version is
 * allowed when it equals the server's assembly file version, compared case-insensitively, or when
 * VersionProvider accepts it. Any error during the check leaves the client allowed, and the error
 * is logged through the shared "AutoUpdate" logger. The reply also carries fixed allowed-version
 * strings and the server version.
 */
using System;
using Gardalor.Config;

namespace Gardalor.ClientServer.XmlProcessors
{
    /// <summary>
    /// Проверка включённости проверки версий клиентов.
    /// В случае если версия клиента проверяется - проверка включена
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    internal class CheckClientVersionQueryProcessor : XmlQueryProcessor, ServerLogSource
    {
        /// <summary>
        /// A static logger shared by all instances, set once in the static constructor and exposed
        /// through the explicit ServerLogSource implementation.
        /// </summary>
        private static IMcLogger logger;

        Gardalor.IMcLogger ServerLogSource.LoggerInstance
        {
            get
            {
                return logger;
            }
        }

        public CheckClientVersionQueryProcessor(string queryName) : base(queryName) { }

        public override bool NeedAuth
        {
            get
            {
                return false;
            }
        }

        static CheckClientVersionQueryProcessor()
        {
            logger = LoggerFactory.Instance("AutoUpdate");
        }

        public override XmlQueryResult ProcessXmlQuery(dynamic queryParams)
        {
            // client_version is required, while client_type is optional, defaults to empty and
            // only appears in the log message.
            var ClientVersionString = (string)queryParams.client_version;
            var ClientTypeString = (string)(queryParams.client_type ?? string.Empty);

            if (string.IsNullOrEmpty(ClientVersionString))
            {
                throw new GardalorException("Not specified by the Client_Version field");
            }

            var result = new XmlQueryResult(queryName, true, "", null);

            // Starts as true, so an exception thrown during the check leaves the client allowed
            // and logs the message without a result.
            var isAllowed = true;
            var msg = "Client (" + ClientVersionString + " " + ClientTypeString + ") checked for updates. Results: ";

            try
            {
                // The exact match is tried first. VersionProvider is consulted only when the
                // versions differ.
                isAllowed = (string.Compare(About.GetInformation().AssemblyFileVersion, ClientVersionString,
                    StringComparison.InvariantCultureIgnoreCase) == 0) ||
                            VersionProvider.IsValidClient(ClientVersionString);

                msg += (isAllowed ? "Allowed" : "FORBIDDEN");
                ExceptionLogger.LogInfo(this, msg);
            }
            catch (GardalorException)
            {
                ExceptionLogger.LogInfo(this, msg);
            }
            catch (Exception exception)
            {
                ExceptionLogger.LogInfo(this, msg);
                ExceptionLogger.LogException(this, exception, "Failed to get information about allowed client versions." +
                    "Unknown error." + "HF498IOS7DS7.");
            }

            // return
            result.AddField("is_allowed", isAllowed ? "1" : "0");
            // These two values are sent as fixed strings; they do not depend on the request or the
            // server.
            result.AddField(AddressFormatter.ClientAllowedVersionField, "3.6.84");
            result.AddField(AddressFormatter.SDKAllowedVersionField, "1.12");
            // Backward compatibility
            result.AddField(AddressFormatter.ClientVersionField, About.GetInformation().AssemblyFileVersion);
            result.Msg = msg;

            return result;
        }

        /// <summary>
        /// Log lines are passed through unchanged.
        /// </summary>
        string ServerLogSource.GetFormattedLogStr(string info)
        {
            return info;
        }
    }
}
