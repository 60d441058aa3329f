using System;
using System.Runtime.Serialization;

namespace Gardalor.Server
{
    /// <summary>The detail of a fault a config storage operation answers with when it refused the credentials.</summary>
    [Serializable]
    [DataContract]
    public class AuthFaultException
    {
    }
}
