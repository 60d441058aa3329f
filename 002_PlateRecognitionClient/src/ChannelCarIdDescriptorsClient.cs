/*
 * Defines three serializable exception types for car command handling: one for processing
 * failures, one for license errors and one for connection failures. Each derives from
 * ApplicationException and offers the same four constructors: empty, message only, message with an
 * inner exception, and the protected serialization constructor.
 */
using System;

namespace PlateRecognition.Client {
    [Serializable, GardalorSerializable]
    class CarCommandProcessingException : ApplicationException {
        public CarCommandProcessingException() {
        }

        public CarCommandProcessingException(string message) : base(message) {
        }

        public CarCommandProcessingException(string message, Exception inner) : base(message, inner) {
        }

        /// <summary>
        /// Rebuilds the exception from SerializationInfo during deserialization. The base
        /// constructor restores the message and inner exception, since this type adds no fields of
        /// its own.
        /// </summary>
        protected CarCommandProcessingException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context) : base(info, context) {
        }
    }

    /// <summary>
    /// Исключение, возбуждаемое при ошибке лицензии
    /// </summary>
    [Serializable, GardalorSerializable]
    class CarCommandLicenseException : ApplicationException {
        public CarCommandLicenseException() {
        }

        public CarCommandLicenseException(string message) : base(message) {
        }

        public CarCommandLicenseException(string message, Exception inner) : base(message, inner) {
        }

        protected CarCommandLicenseException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context) : base(info, context) {
        }
    }

    /// <summary>
    /// This type has the same shape as the two above; only the type itself marks a connection
    /// failure for catch blocks.
    /// </summary>
    [Serializable, GardalorSerializable]
    class CarCommandConnectionException : ApplicationException {
        public CarCommandConnectionException() {
        }

        public CarCommandConnectionException(string message) : base(message) {
        }

        public CarCommandConnectionException(string message, Exception inner) : base(message, inner) {
        }

        protected CarCommandConnectionException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context) : base(info, context) {
        }
    }
}
