using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// An event caused by a user: who, from where (the login's domain or the client's address), and
    /// the domain of an outside sign-in.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class UserInitiator : EventInitiator
    {
        public UserInitiator(Guid userId, string userLogin, string computerName, int processId, string authUserDomain)
        {
            UserId = userId;
            UserLogin = userLogin;
            ComputerName = computerName;
            ProcessId = processId;
            AuthUserDomain = authUserDomain;
        }

        /// <summary>A user of a client program of the named kind (the kind's description).</summary>
        public UserInitiator(Guid userId, string userLogin, string computerName, int processId, string authUserDomain, string clientType)
            : this(userId, userLogin, computerName, processId, authUserDomain)
        {
            ClientType = clientType;
        }

        public Guid UserId { get; }

        public string UserLogin { get; }

        public string ComputerName { get; }

        public int ProcessId { get; }

        public string AuthUserDomain { get; }

        public string ClientType { get; }
    }
}
