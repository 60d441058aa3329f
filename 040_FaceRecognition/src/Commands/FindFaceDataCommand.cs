/*
 * Command holding one face pattern; of the commands here, only this one carries the
 * NeedVideoAnalyticsServer attribute.
 */
using System;
using Gardalor.Commands.CommandAttributes;
using FaceRecognition.Common;

namespace FaceRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	[NeedVideoAnalyticsServer]
	public class FindFaceDataCommand : FaceCommand
	{
		public readonly FacePattern FacePattern;

		public FindFaceDataCommand(FacePattern facePattern)
		{
			this.FacePattern = facePattern;
		}
	}
}
