using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// A request of the client to a server: where it goes, whose credentials it carries and how long
    /// the client waits for the server to answer. ArchiveConnection sends it.
    /// </summary>
    [Serializable, GardalorSerializable]
    public abstract class Request
    {
        protected Request(ServerUrls serverUrls, AuthInfo authInfo)
        {
            ServerUrls = serverUrls;
            AuthInfo = authInfo;
        }

        public ServerUrls ServerUrls { get; set; }

        public AuthInfo AuthInfo { get; set; }

        public int TimeoutMs { get; set; } = 30000;

        /// <summary>How many times a server handed the request on to another; a request that went round too often is refused.</summary>
        public int Lifetime { get; set; }

        public void SetServerUrls(ServerUrls serverUrls)
        {
            ServerUrls = serverUrls;
        }

        /// <summary>A copy of the request (its wire form read back), to hand on to another server.</summary>
        public T Clone<T>() where T : Request
        {
            return (T)RequestSerializer.Deserialize(RequestSerializer.Serialize(this));
        }

        /// <summary>The server's local URL.</summary>
        public string ServerUrl
        {
            get { return ServerUrls == null ? null : ServerUrls.LocalUrl; }
        }

        /// <summary>Sends the request and returns the server's answer (ArchiveConnection.ExecuteRequest).</summary>
        public object Do()
        {
            return ArchiveConnection.ExecuteRequest(this);
        }

        /// <summary>The same as Do, under the names its callers use.</summary>
        public object DoAndGet()
        {
            return Do();
        }

        public object Response()
        {
            return Do();
        }

        /// <summary>The same as Do, under the name the licence wizard uses.</summary>
        public object EasyExec()
        {
            return Do();
        }

        /// <summary>Sends the request; the server's error, or null when it succeeded.</summary>
        public Exception DoAndGetErrorIfHave()
        {
            return ArchiveConnection.SendRequest(this);
        }
    }
}
