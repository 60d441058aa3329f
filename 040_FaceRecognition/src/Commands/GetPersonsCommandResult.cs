/*
 * Result mapping person ids to their records; the dictionary is stored by reference, and
 * errorMessage defaults to an empty string rather than null.
 */
using System;
using System.Collections.Generic;
using FaceRecognition.Common;

namespace FaceRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class GetPersonsCommandResult : FaceCommandResult
	{
		public readonly Dictionary<Guid, FaceRecord> Persons;

		public GetPersonsCommandResult(Dictionary<Guid, FaceRecord> persons, bool isCommandFail = false, bool isModuleLoadingFail = false, string errorMessage = "") :
			base(isCommandFail, isModuleLoadingFail, errorMessage)
		{
			this.Persons = persons;
		}
	}
}
