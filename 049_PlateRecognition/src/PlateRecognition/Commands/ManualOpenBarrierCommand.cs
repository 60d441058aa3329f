/*
 * Command whose Reasone field starts as a localized open-barrier message but stays writable
 * afterward.
 */
using System;

namespace PlateRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class ManualOpenBarrierCommand: CarCommand
	{
		public string Reasone;

		public ManualOpenBarrierCommand()
		{
			Reasone = Localization.Strings.AutoVPRSPlugin.Messages.OpenBarrier;
		}
	}
}
