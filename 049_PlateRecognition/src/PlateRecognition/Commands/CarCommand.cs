/*
 * Abstract serializable base class shared by the car command types shown here.
 */
using System;

namespace PlateRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public abstract class CarCommand
	{
		protected CarCommand()
		{
		}
	}
}
