/*
 * Declares one factory method per permission view model type, each taking only the inputs that
 * type needs.
 */
using Gardalor.Config;
using Configurator.TabCameras;
using Configurator.TabPermissions.Analytics;
using Configurator.TabPermissions.BotService;
using Configurator.TabPermissions.Cameras;
using Configurator.TabPermissions.Masters;
using System;

namespace Configurator.TabPermissions
{
	internal interface IPermissionsViewModelsFactory
	{
		GroupsPermissionsToOneChannelEditorVm CreateGroupsPermissionsToOneChannelEditorVm(bool applyChangesImmidiate, BasicCameraSettingsVm basicCameraSettingsVm,
			IPermissionsToOneChannelSettings permissionsToOneChannelSettings);

		BotUserListVm CreateBotUserListVm(BotServiceMonitoringVm botServiceMonitoringVm);

		ReadOnlyCamerasTreeVm CreateReadOnlyCamerasTreeVm();

		SystemTree.ReadOnlySystemPermissionsTreeVm CreateReadOnlySystemPermissionsTreeVm();

		/// <summary>
		/// isReadOnly is passed in by the caller rather than fixed by the factory.
		/// </summary>
		AnalyticsStageVm CreateAnalyticsStageVm(bool isReadOnly);

		/// <summary>
		/// selectedStage is optional and defaults to null, so callers that need no stage can omit
		/// it.
		/// </summary>
		GroupsEditorVm CreateGroupsEditorVm(UserGroup userGroup, bool saveRights, Guid fromGroup, string title, string selectedStage = null);
	}
}
