/*
 * Serializable outcome of a car command: two failure flags and an optional message, all set once
 * in the constructor.
 */
using System;
using System.Runtime.Serialization;

namespace PlateRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class CarCommandResult
	{
		public readonly bool IsModuleLoadingFail;
		public readonly bool IsCommandFail;
		/// <summary>
		/// OptionalField lets data written without ErrorMessage still deserialize, leaving it null.
		/// </summary>
		[OptionalField]
		public readonly string ErrorMessage;

		public CarCommandResult(bool isCommandFail = false, bool isModuleLoadingFail = false, string errorMessage = null)
		{
			IsCommandFail = isCommandFail;
			IsModuleLoadingFail = isModuleLoadingFail;
			ErrorMessage = errorMessage;
		}
	}
}
