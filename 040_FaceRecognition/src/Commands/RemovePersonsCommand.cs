using System;
using System.Collections.Generic;
using FaceRecognition.Common;

namespace FaceRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class RemovePersonsCommand : FaceCommand
	{
		public readonly List<Guid> PersonIds;

		public RemovePersonsCommand(List<Guid> ids)
		{
			this.PersonIds = ids;
		}
	}
}
