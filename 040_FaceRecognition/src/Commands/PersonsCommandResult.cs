/*
 * Plain result with only the base failure flags and message; here the message defaults to null.
 */
using System;

namespace FaceRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class PersonsCommandResult : FaceCommandResult
	{
		public PersonsCommandResult(bool isCommandFail = false, bool isModuleLoadingFail = false, string errorMessage = null) :
			base(isCommandFail, isModuleLoadingFail, errorMessage)
		{
		}
	}
}
