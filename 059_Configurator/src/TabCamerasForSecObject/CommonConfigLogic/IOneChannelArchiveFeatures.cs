/*
 * Declares archive-related yes/no queries about one SecChannel. Every member takes the channel and
 * returns a bool, and the interface keeps no state, so calls may come in any order.
 */
using Gardalor.Config;

namespace Configurator.TabCamerasForSecObject.CommonConfigLogic
{
	internal interface IOneChannelArchiveFeatures
	{
		bool IsArchiveEnabled(SecChannel secChannel);

		bool IsArchiveEnabledAndActive(SecChannel secChannel);

		bool IsArchiveModeBySchedule(SecChannel secChannel);

		bool IsStreamForArchiveEnabled(SecChannel secChannel);

		bool IsAllowChangeArchiveStreamEnabled(SecChannel secChannel);

		bool IsArcRecTempActive(SecChannel secChannel);

		bool IsSoundRecOnEnabled(SecChannel secChannel);

		bool IsLayer2ForThinningEnabled(SecChannel secChannel);

		/// <summary>
		/// Off and on checks are separate members, so a caller asks the one that matches the change
		/// it intends.
		/// </summary>
		bool CanTurnOffDeviceArchiveUsing(SecChannel secChannel);

		bool CanTurnOnDeviceArchiveUsing(SecChannel secChannel);

		bool CanTurnOffDeviceArchiveSynchronization(SecChannel secChannel);

		bool CanTurnOnDeviceArchiveSynchronization(SecChannel secChannel);

		bool IsSdVideoCorrectionEnabled(SecChannel secChannel);

		bool IsSdVideoStabilizationEnabled(SecChannel secChannel);
	}
}
