using System;

namespace Gardalor.Core
{
    /// <summary>No service (here: no outside command) is registered under the name asked for.</summary>
    [Serializable]
    public class ServiceResolveException : GardalorException
    {
        public ServiceResolveException(string message)
            : base(message)
        {
        }
    }
}
