/*
 * Command carrying full group objects to update; unlike AddGroupsCommand, its Groups field is
 * readonly.
 */
using System;
using System.Collections.Generic;
using FaceRecognition.Common;

namespace FaceRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class UpdateGroupsCommand : FaceCommand
	{
		public readonly List<FaceGroup> Groups;
		
		public UpdateGroupsCommand(List<FaceGroup> groups)
		{
			this.Groups = groups;
		}
	}
}
