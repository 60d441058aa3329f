/*
 * Holds one server session: credentials, server URL, a random id and the creation time, plus a
 * config that is delivered later. The event starts unsignaled, and SetCommonConfig stores the
 * config and then signals, so a thread waiting on ConfigLoadedSignal can read Config afterwards.
 */
using Gardalor.ClientServer.Videowall;
using Gardalor.Config;
using System;
using System.Net.Http;

namespace Gardalor
{
    internal class ServerSession
    {
        public Guid Id => _id;
        private readonly AuthInfo _credentials;
        public AuthInfo Credentials => _credentials;
        public string ServerUrl => _serverUrl;
        private readonly string _serverUrl;
        /// <summary>
        /// A new id for each instance, independent of the credentials or URL.
        /// </summary>
        private readonly Guid _id = Guid.NewGuid();
        private readonly DateTime _createdAtUtc;
        public Exception LastException;
        private CommonConfig _config;
        /// <summary>
        /// A manual-reset event stays signaled once set, so it releases every current and later
        /// waiter until it is reset.
        /// </summary>
        private readonly System.Threading.ManualResetEvent _configLoadedSignal;
        public System.Threading.ManualResetEvent ConfigLoadedSignal => _configLoadedSignal;
        public DateTime CreatedAtUtc => _createdAtUtc;
        public CommonConfig Config => _config;
        public ServerSession(AuthInfo credentials, string serverUrl)
        {
            _credentials = credentials;
            _serverUrl = serverUrl;
            _createdAtUtc = DateTime.UtcNow;
            _configLoadedSignal = new System.Threading.ManualResetEvent(false);
        }
        public void SetCommonConfig(CommonConfig config)
        {
            // The config is stored before Set, so a thread woken by the signal finds it; a second
            // call replaces it while the event stays set.
            _config = config;
            _configLoadedSignal.Set();
        }
    }
}
