/*
 * Request for groups with no parameters; the type carries no data of its own.
 */
using System;

namespace FaceRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class GetGroupsCommand : FaceCommand
	{
		public GetGroupsCommand()
		{
		}
	}
}
