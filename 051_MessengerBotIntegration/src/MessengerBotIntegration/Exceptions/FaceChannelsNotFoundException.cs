/*
 * Exception type derived from GardalorException that adds nothing beyond a message and an optional
 * inner exception. It carries both serialization attributes, and its protected constructor
 * rebuilds it from SerializationInfo during deserialization.
 */
using System;
using System.Runtime.Serialization;
using Gardalor;

namespace MessengerBotIntegration.Exceptions
{
	[Serializable]
	[GardalorSerializable]
	internal class FaceChannelsNotFoundException : GardalorException
	{
		public FaceChannelsNotFoundException()
		{
		}

		public FaceChannelsNotFoundException(string message)
			: base(message)
		{
		}

		public FaceChannelsNotFoundException(string message, Exception inner)
			: base(message, inner)
		{
		}

		protected FaceChannelsNotFoundException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
