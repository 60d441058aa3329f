using System;
using System.Runtime.Serialization;

namespace PlateRecognition
{
    /// <summary>
    /// Класс исключения, выбрасываемый при нарушении каких-либо условий при работе с базой данных
    /// </summary>
    [Serializable]
    [System.AlarusSerializable()]
    public class CarException : ApplicationException
    {
        /// <summary>
        /// Derives from ApplicationException and is Serializable, so the serialization constructor
        /// below must be kept.
        /// </summary>
        public CarException()
        {
        }

        public CarException(string message)
            : base(message)
        {
        }

        public CarException(string message, Exception inner)
            : base(message, inner)
        {
        }

        // A constructor is needed for serialization when an
        // exception propagates from a remoting server to the client.
        protected CarException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
