using System;
using System.Net;
using Gardalor.Rest.Exceptions;

namespace ConfigStorage.Rest.Configure.Exceptions
{
    /// <summary>The config a REST change would save breaks the config's rules; the message lists them.</summary>
    [Serializable]
    public class RestConfigurationBrokenException : RestException
    {
        public RestConfigurationBrokenException(string message)
            : base(HttpStatusCode.BadRequest, message)
        {
        }
    }
}
