/*
 * Request that wraps general settings, stored by reference, for a remote database connection
 * check.
 */
using FaceRecognition.Settings;
using System;

namespace FaceRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class CheckRemoteDbConnCommand
	{
		public readonly GeneralSettings GeneralSettings;

		public CheckRemoteDbConnCommand(GeneralSettings generalSettings)
		{
			this.GeneralSettings = generalSettings;
		}
	}
}
