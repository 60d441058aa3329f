/*
 * Serializable command that carries one CarGroup to add, fixed at construction in a readonly
 * field.
 */
using System;
using PlateRecognition.Common;

namespace PlateRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class AddGroupCommand : CarCommand
	{
		public readonly CarGroup CarGroup;

		public AddGroupCommand(CarGroup carGroup)
		{
			CarGroup = carGroup;
		}
	}
}
