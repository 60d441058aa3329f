/*
 * Result returning groups as an array; errorMessage defaults to an empty string, not null as in
 * the base constructor.
 */
using System;
using FaceRecognition.Common;

namespace FaceRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class GetGroupsCommandResult : FaceCommandResult
	{
		public readonly FaceGroup[] Groups;

		public GetGroupsCommandResult(FaceGroup[] groups, bool isCommandFail = false, bool isModuleLoadingFail = false, string errorMessage = "") :
			base(isCommandFail, isModuleLoadingFail, errorMessage)
		{
			this.Groups = groups;
		}
	}
}
