/*
 * Command listing the ids of groups to remove, held by reference in a readonly field.
 */
using System;
using System.Collections.Generic;

namespace FaceRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class RemoveGroupsCommand : FaceCommand
	{
		public readonly List<Guid> Groups;

		public RemoveGroupsCommand(List<Guid> groups)
		{
			this.Groups = groups;
		}
	}
}
