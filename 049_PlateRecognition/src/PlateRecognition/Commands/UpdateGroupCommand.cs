/*
 * Serializable command carrying the updated CarGroup, exposed as Group and fixed at construction.
 */
using System;
using PlateRecognition.Common;

namespace PlateRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class UpdateGroupCommand : CarCommand
	{
		public readonly CarGroup Group;

		public UpdateGroupCommand(CarGroup group)
		{
			Group = group;
		}
	}
}
