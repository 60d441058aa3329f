using System;
using System.Net;

namespace Gardalor.Rest.Exceptions
{
    /// <summary>
    /// A REST request or its settings JSON could not be read: the message says which value and why.
    /// </summary>
    [Serializable]
    public class RestParsingException : RestException
    {
        public RestParsingException(string message)
            : base(HttpStatusCode.BadRequest, message)
        {
        }
    }
}
