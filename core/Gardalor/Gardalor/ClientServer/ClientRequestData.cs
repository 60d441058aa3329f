using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Who sent a request: the login it carries, the client's address and the server end point it came to.
    /// </summary>
    [Serializable]
    public class ClientRequestData
    {
        public ClientRequestData(string userName, string userDomain, string localEndPoint)
        {
            UserName = userName;
            UserDomain = userDomain;
            LocalEndPoint = localEndPoint;
        }

        public string UserName { get; }

        public string UserDomain { get; }

        public string LocalEndPoint { get; }
    }
}
