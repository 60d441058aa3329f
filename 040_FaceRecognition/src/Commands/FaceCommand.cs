/*
 * Abstract base for face commands with no fields; its protected constructor lets only subclasses
 * create instances.
 */
using System;

namespace FaceRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public abstract class FaceCommand
	{
		protected FaceCommand()
		{
		}
	}
}
