using System;
using System.Runtime.Serialization;

namespace Gardalor.Server
{
    /// <summary>The detail of a fault a config storage operation answers with when the server failed it.</summary>
    [Serializable]
    [DataContract]
    public class ServerFaultException
    {
    }
}
