using System;

namespace Gardalor.ClientServer.RemoteClientControl
{
    /// <summary>
    /// One user of one client program connected to a server: the client's address, id, user and kind.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class RemoteConnectionInfo
    {
        public RemoteConnectionInfo()
        {
        }

        public RemoteConnectionInfo(Guid clientId, string userName)
        {
            ClientId = clientId;
            UserName = userName;
        }

        public RemoteConnectionInfo(string ipAddress, Guid clientId, string userName, ClientType clientType)
            : this(clientId, userName)
        {
            IpAddress = ipAddress;
            ClientType = clientType;
        }

        public string IpAddress { get; set; }

        public Guid ClientId { get; set; }

        public string UserName { get; set; }

        public ClientType ClientType { get; set; }

        public string DisplayName { get; set; }

        public override string ToString()
        {
            return UserName + " (" + ClientId + ")";
        }
    }
}
