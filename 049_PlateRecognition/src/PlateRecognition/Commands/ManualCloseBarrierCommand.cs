/*
 * Command whose Reasone field starts as a localized close-barrier message but stays writable
 * afterward.
 */
using System;

namespace PlateRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class ManualCloseBarrierCommand : CarCommand
	{
		public string Reasone;

		public ManualCloseBarrierCommand()
		{
			Reasone = Localization.Strings.AutoVPRSPlugin.Messages.CloseBarrier;
		}
	}
}
