using System;
using System.Collections.Generic;

namespace FaceRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class GetPortraitsCommand : FaceCommand
	{
		public readonly List<Guid> PersonIds;

		public GetPortraitsCommand(List<Guid> ids)
		{
			this.PersonIds = ids;
		}
	}
	
}
