using System;

namespace Gardalor.CloudIntegration
{
    /// <summary>The cloud service did not give the account's connection information.</summary>
    [Serializable]
    public class ConnectionInfoException : GardalorException
    {
        public ConnectionInfoException(string message)
            : base(message)
        {
        }
    }
}
