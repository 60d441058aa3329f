/*
 * Request and result pair for face patterns: the command lists person ids, and the result maps
 * person ids to their FacePatterns.
 */
using System;
using System.Collections.Generic;
using FaceRecognition.Common;

namespace FaceRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class GetFacePatternsCommand : FaceCommand
	{
		/// <summary>
		/// Public writable field, unlike the readonly fields of most commands here.
		/// </summary>
		public List<Guid> PersonPersonIds;

		public GetFacePatternsCommand(List<Guid> personIds)
		{
			this.PersonPersonIds = personIds;
		}
	}
	[Serializable]
	[GardalorSerializable]
	public class GetFacePatternsCommandResult : FaceCommandResult
	{
		public Dictionary<Guid, FacePatterns> FacePatternsMap;

		/// <summary>
		/// errorMessage defaults to an empty string rather than null, so ErrorMessage is empty when
		/// none is given.
		/// </summary>
		public GetFacePatternsCommandResult(Dictionary<Guid, FacePatterns> facePatternsMap, bool isCommandFail = false, bool isModuleLoadingFail = false, string errorMessage = "") :
			base(isCommandFail, isModuleLoadingFail, errorMessage)
		{
			this.FacePatternsMap = facePatternsMap;
		}
	}
}
