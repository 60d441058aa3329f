/*
 * Fetches one server's update status for the dynamic data collecting mechanism, with fallbacks.
 * Sources lists the ids of the servers given at construction. ReceiveData looks up the server and
 * requests its update info with the configured credentials. On a failure other than authentication
 * it builds a substitute record from a plain server info request. When the first answer is missing
 * it retries once with default credentials, and every path that yields no data returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Config;
using Gardalor.ClientServer;
using Gardalor.DynamicDataCollecting;
using Gardalor.ServerUpdate;
using Gardalor.ServerUpdate.Requests;
using Common;

namespace Configurator.ServerUpdate
{
    /// <summary>
    /// A class receiving information from a server about the update process.
    /// </summary>
    internal class ServerUpdateInfoDynamicReceiver : IDynamicDataReceiver<ServerUpdateInfo>
    {
        #region Private Fields

        /// <summary>
        /// Supplies the network protocol used to build server URLs and the auth info for the first
        /// request.
        /// </summary>
        private readonly ServerCredentials _credentials;
        private readonly IMcLogger _logger;
        private readonly ShrinkLogger _shrinkLogger;
        /// <summary>
        /// Copied from the constructor argument, so later changes to the caller's sequence are not
        /// seen here.
        /// </summary>
        private readonly List<SecServer> _servers;

        #endregion

        #region Properties

        /// <summary>
        /// One id per copied server, in the same order.
        /// </summary>
        public List<Guid> Sources { get; }
        #endregion

        #region Constructor

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="credentials">Secure server authentication credentials</param>
        /// <param name="servers">Secure server list</param>
        public ServerUpdateInfoDynamicReceiver(ServerCredentials credentials, IEnumerable<SecServer> servers)
        {
            _credentials = credentials;
            _logger = LogUtility.GetLogger("ServerUpdate");
            _shrinkLogger = new ShrinkLogger("ServerUpdate", 60000, false);
            _servers = new List<SecServer>(servers);
            Sources = new List<Guid>(_servers.Select(server => server.Id));

        }
        #endregion

        #region Methods

        /// <summary>
        /// Function to get information about updates on the secure.
        /// </summary>
        /// <param name="serverId"></param>
        /// <returns>
        /// Status object online to update the server
        /// </returns>
        public ServerUpdateInfo ReceiveData(Guid serverId)
        {
            // An id not among the constructed servers gives null without any network request.
            var secServer = _servers.FirstOrDefault(server => server.Id == serverId);
            if (secServer == null)
            {
                return null;
            }
            string serverName = secServer.Name;
            ServerUrls serverUrls = secServer.GetServerUrls(_credentials.NetworkProtocol);

            var request = new GetServerUpdateInfoRequest(serverUrls, _credentials.AuthInfo);

            ServerUpdateInfo responce = null;
            try
            {
                // The as cast turns a response of another type into null, which leads to the
                // default-credentials retry below.
                responce = request.Response() as ServerUpdateInfo;
            }
            catch (ServerNotAuthentificatedException)
            {
                _logger.LogInfo($"Could not be authenticated on the server to obtain update status {serverUrls}");
                //if exception is serverNotAutheticated need not to send ServermInfoRequest
            }
            catch (Exception)
            {
                // Any failure other than authentication falls back to the plain server info
                // request to build a substitute record.
                try
                {
                    var responce2 = new ServerInfoRequest(serverUrls).Response() as ServerInfo;
                    if (responce2 == null)
                    {
                        // Rethrows the original exception, which the catch below turns into a
                        // throttled error log and a null result.
                        throw;
                    }

                    Version version;
                    bool isServerOld = true;
                    // For example "2.2.9" gives IsServerOld true and IsServerProblems false, while
                    // "2.3.0" or higher gives the reverse; an unparsable version keeps IsServerOld
                    // true.
                    if (Version.TryParse(responce2.ServerVersion, out version))
                    {
                        var upgradeVersion = new Version(2, 3, 0);
                        isServerOld = version < upgradeVersion;
                    }
                    //if the server is the latest - then not need to work with it - you need to update the service pack
                    var isServerProblems = !isServerOld;
                    //Create ServerUpdateInfo (Old or Problem)
                    var serverUpdateInfo = new ServerUpdateInfo
                    {
                        //Old server
                        IsServerOld = isServerOld,
                        //Server error (usually just added to web.config custom error="off")
                        IsServerProblems = isServerProblems,
                        //Server identifier
                        ServerId = serverId,
                        //Server Name
                        ServerName = serverName,
                        //Server version
                        ServerVersion = responce2.ServerVersion
                    };
                    return serverUpdateInfo;
                }
                catch (Exception)
                {

                    _shrinkLogger.LogError(
                        $"No access to server {serverUrls}.",
                        "No opportunity to get update status", false);
                    return null;
                }
            }


            // Reached when the first request failed authentication or answered with something
            // other than ServerUpdateInfo.
            if (responce == null)
            {
                _logger.LogInfo(
                    $"Attempt to authenticate on a server with default login password.Server {serverUrls}");
                try
                {
                    // Second attempt with AuthInfo.GetDefault(); a failed authentication here
                    // leaves responce null, so null is returned.
                    responce =
                        new GetServerUpdateInfoRequest(serverUrls, AuthInfo.GetDefault()).Response() as ServerUpdateInfo;
                    if (responce != null)
                    {
                        responce.ServerName = serverName;
                    }
                }
                catch (ServerNotAuthentificatedException)
                {
                    _logger.LogInfo(
                        $"Could not be authenticated on the server {serverUrls} Even with default logic password.");
                }
                catch (Exception)
                {
                    return null;
                }
            }
            else
            {
                // The name always comes from the local server list, replacing whatever the server
                // reported.
                responce.ServerName = serverName;
            }
            return responce;
        }

        #endregion
    }
}
