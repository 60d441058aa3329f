/*
 * Serializable command that carries one CarGroup to remove, fixed at construction in a readonly
 * field.
 */
using System;
using PlateRecognition.Common;

namespace PlateRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class RemoveGroupCommand : CarCommand
	{
		public readonly CarGroup CarGroup;

		public RemoveGroupCommand(CarGroup carGroup)
		{
			CarGroup = carGroup;
		}
	}
}
