/*
 * Command that carries face groups to add; the Groups field is public and writable, and the list
 * is stored as given.
 */
using System;
using System.Collections.Generic;
using FaceRecognition.Common;

namespace FaceRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class AddGroupsCommand : FaceCommand
	{
		public List<FaceGroup> Groups;
		
		public AddGroupsCommand(List<FaceGroup> groups)
		{
			this.Groups = groups;
		}
	}
}
