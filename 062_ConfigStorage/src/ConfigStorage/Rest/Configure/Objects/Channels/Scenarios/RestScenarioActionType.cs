/*
 * Scenario action kinds, from recording toggles to email, camera output, alarm and push, coded 0
 * to 5.
 */
namespace ConfigStorage.Rest.Configure.Objects.Channels.Scenarios
{
	internal enum RestScenarioActionType
	{
		ArchiveRecordingOn = 0,
		ArchiveRecordingOff = 1,
		SendingEmail = 2,
		ExecutingCameraOutput = 3,
		AlarmGeneration = 4,
		MobilePushMessage = 5
	}
}
