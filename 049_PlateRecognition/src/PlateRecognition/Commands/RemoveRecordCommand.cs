/*
 * Serializable command that carries one CarRecord to remove, fixed at construction in a readonly
 * field, unchecked.
 */
using System;
using PlateRecognition.Common;

namespace PlateRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class RemoveRecordCommand : CarCommand
	{
		public readonly CarRecord CarRecord;

		public RemoveRecordCommand(CarRecord carRecord)
		{
			CarRecord = carRecord;
		}
	}
}
