/*
 * Result mapping person ids to ImageCompressed24Bit portraits, stored by reference; errorMessage
 * defaults to an empty string rather than null.
 */
using System;
using System.Collections.Generic;
using FaceRecognition.Common;

namespace FaceRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class GetPortraitsCommandResult : FaceCommandResult
	{
		public readonly Dictionary<Guid, ImageCompressed24Bit> Portraits;

		public GetPortraitsCommandResult(Dictionary<Guid, ImageCompressed24Bit> portraits, bool isCommandFail = false, bool isModuleLoadingFail = false, 
			string errorMessage = "") :
			base(isCommandFail, isModuleLoadingFail, errorMessage)
		{
			this.Portraits = portraits;
		}
	}
}
