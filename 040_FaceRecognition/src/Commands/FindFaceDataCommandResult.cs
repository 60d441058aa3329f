/*
 * Result holding the face data found for a pattern; the constructor stores only FaceData itself
 * and passes the failure flags and optional error message on to the base.
 */
using System;
using Gardalor.RealTimeFrameProviding;
using FaceRecognition.Common;

namespace FaceRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public sealed class FindFaceDataCommandResult : FaceCommandResult
	{
		private readonly Guid _similarPersonId;
		private readonly FaceData _faceData;

		public FindFaceDataCommandResult(FaceData faceData, bool isCommandFail = false, bool isModuleLoadingFail = false, string errorMessage = null)
			: base(isCommandFail, isModuleLoadingFail, errorMessage)
		{
			_faceData = faceData;
		}

		public FaceData FaceData
		{
			get { return _faceData; }
		}
	}
}
