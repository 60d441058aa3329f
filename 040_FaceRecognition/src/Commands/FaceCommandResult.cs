/*
 * Base result holding two failure flags and an optional error message; all three are readonly and
 * set once in the constructor.
 */
using System;
using System.Runtime.Serialization;

namespace FaceRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class FaceCommandResult
	{
		public readonly bool IsModuleLoadingFail;
		public readonly bool IsCommandFail;

		/// <summary>
		/// OptionalField lets binary deserialization accept data that lacks this field, which then
		/// stays null.
		/// </summary>
		[OptionalField]
		public readonly string ErrorMessage;

		public FaceCommandResult(bool isCommandFail = false, bool isModuleLoadingFail = false, string errorMessage = null)
		{
			this.IsCommandFail = isCommandFail;
			this.IsModuleLoadingFail = isModuleLoadingFail;
			this.ErrorMessage = errorMessage;
		}
	}
}
