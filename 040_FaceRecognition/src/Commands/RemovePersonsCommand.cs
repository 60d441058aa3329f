/*
 * Command listing the ids of persons to remove; MemberSerialization.Fields makes Json.NET
 * serialize the field directly.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using FaceRecognition.Common;

namespace FaceRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	[JsonObject(MemberSerialization.Fields)]
	public class RemovePersonsCommand : FaceCommand
	{
		public readonly List<Guid> PersonIds;

		public RemovePersonsCommand(List<Guid> ids)
		{
			this.PersonIds = ids;
		}
	}
}
