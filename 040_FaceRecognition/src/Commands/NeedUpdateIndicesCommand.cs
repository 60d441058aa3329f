/*
 * Request with no parameters asking whether indices need updating; the type carries no data.
 */
using System;

namespace FaceRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class NeedUpdateIndicesCommand : FaceCommand
	{
		public NeedUpdateIndicesCommand()
		{
		}
	}
}
