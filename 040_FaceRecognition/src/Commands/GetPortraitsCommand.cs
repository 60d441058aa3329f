/*
 * Portrait request listing person ids; MemberSerialization.Fields makes Json.NET serialize the
 * PersonIds field directly.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace FaceRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	[JsonObject(MemberSerialization.Fields)]
	public class GetPortraitsCommand : FaceCommand
	{
		public readonly List<Guid> PersonIds;

		public GetPortraitsCommand(List<Guid> ids)
		{
			this.PersonIds = ids;
		}
	}
	
}
