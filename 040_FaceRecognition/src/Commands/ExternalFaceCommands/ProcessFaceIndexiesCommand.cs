/*
 * Command that wraps one detected-indexes notification event; the get-only auto-property is
 * assigned once in the constructor, so the wrapped reference cannot change afterwards.
 */
using System;
using Gardalor.Analysis.FaceRecognition;
using FaceRecognition.Events;

namespace FaceRecognition.Commands.ExternalFaceCommands
{
	[Serializable]
	[GardalorSerializable]
	public class ProcessFaceIndexiesCommand : ExternalFaceCommand
	{
		public ProcessFaceIndexiesCommand(FaceDetectedIndexiesNotifyEvent faceDetectedIndexiesNotifyEvent)
		{
			FaceDetectedIndexiesNotifyEvent = faceDetectedIndexiesNotifyEvent;
		}

		public FaceDetectedIndexiesNotifyEvent FaceDetectedIndexiesNotifyEvent { get; }
	}
}
