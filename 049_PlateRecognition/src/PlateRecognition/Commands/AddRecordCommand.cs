/*
 * Serializable command that carries one CarRecord to add, fixed at construction in a readonly
 * field.
 */
using System;
using PlateRecognition.Common;

namespace PlateRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class AddRecordCommand : CarCommand
	{
		public readonly CarRecord CarRecord;

		public AddRecordCommand(CarRecord carRecord)
		{
			CarRecord = carRecord;
		}
	}
}
