/*
 * Result carrying a group array plus failure flags passed to the base; ErrorMessage always stays
 * null here.
 */
using System;
using PlateRecognition.Common;

namespace PlateRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class GetGroupsCommandResult : CarCommandResult
	{
		public readonly CarGroup[] Groups;

		public GetGroupsCommandResult(CarGroup[] groups, bool isCommandFail = false, bool isModuleLoadingFail = false)
			: base(isCommandFail, isModuleLoadingFail)
		{
			// A null array throws, so Groups is never null; an empty array is accepted.
			if (groups == null)
			{
				throw new ArgumentNullException(nameof(groups));
			}

			Groups = groups;
		}
	}
}
