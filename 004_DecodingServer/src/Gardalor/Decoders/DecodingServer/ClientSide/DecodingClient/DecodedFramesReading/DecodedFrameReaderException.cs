/*
 * Exception that DecodedFrameReader.TryReadFrame throws, wrapping a SharedMemoryAccessException,
 * when the shared memory of decoded frames can no longer be read.
 */
using System;
using System.Runtime.Serialization;

namespace Gardalor.Decoders.DecodingServer.ClientSide.DecodingClient.DecodedFramesReading
{
	[Serializable]
	[GardalorSerializable]
	internal class DecodedFrameReaderException : Exception
	{
		public DecodedFrameReaderException() { }

		public DecodedFrameReaderException(string message) : base(message) { }
		public DecodedFrameReaderException(string message, Exception inner) : base(message, inner) { }
		/// <summary>
		/// Deserialization constructor required by the Serializable attribute.
		/// </summary>
		protected DecodedFrameReaderException(
		  SerializationInfo info,
		  StreamingContext context) : base(info, context) { }
	}
}
