/*
 * Exception type derived from GardalorException, holding only a message and an optional inner
 * exception. It is marked with both serialization attributes, and its protected SerializationInfo
 * constructor restores it when deserialized.
 */
using System;
using System.Runtime.Serialization;
using Gardalor;

namespace MessengerBotIntegration.Exceptions
{
	[Serializable]
	[GardalorSerializable]
	internal class QueueChannelsNotFoundException : GardalorException
	{
		public QueueChannelsNotFoundException()
		{
		}

		public QueueChannelsNotFoundException(string message)
			: base(message)
		{
		}

		public QueueChannelsNotFoundException(string message, Exception inner)
			: base(message, inner)
		{
		}

		protected QueueChannelsNotFoundException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
