/*
 * Serializable command carrying one CarRecord to update, fixed at construction in a readonly
 * field, unchecked.
 */
using System;
using PlateRecognition.Common;

namespace PlateRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class UpdateRecordCommand : CarCommand
	{
		public readonly CarRecord CarRecord;

		public UpdateRecordCommand(CarRecord carRecord)
		{
			CarRecord = carRecord;
		}
	}
}
