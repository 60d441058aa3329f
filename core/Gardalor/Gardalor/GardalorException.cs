using System;
using System.Runtime.Serialization;

namespace Gardalor
{
    /// <summary>
    /// An error the program itself reports.
    /// </summary>
    [Serializable]
    public class GardalorException : Exception
    {
        public GardalorException()
        {
        }

        public GardalorException(string message)
            : base(message)
        {
        }

        public GardalorException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>Rebuilds the exception the server sent.</summary>
        protected GardalorException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
