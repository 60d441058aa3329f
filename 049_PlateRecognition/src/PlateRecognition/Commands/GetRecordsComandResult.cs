/*
 * Result carrying a record array plus failure flags passed to the base; ErrorMessage always stays
 * null here.
 */
using System;
using PlateRecognition.Common;

namespace PlateRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class GetRecordsComandResult : CarCommandResult
	{
		public readonly CarRecord[] Records;

		public GetRecordsComandResult(CarRecord[] records, bool isCommandFail = false, bool isModuleLoadingFail = false)
			: base(isCommandFail, isModuleLoadingFail)
		{
			// A null array throws, so Records is never null; an empty array is accepted.
			if (records == null)
			{
				throw new ArgumentNullException(nameof(records));
			}
			Records = records;
		}
	}
}
