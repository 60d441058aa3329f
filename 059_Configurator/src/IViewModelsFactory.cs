/*
 * Factory for the configurator's tab view models. It exposes four sub-factories and has one
 * creation method for each editor. Every creator except the applying-config one takes a
 * finishLoading callback. The automation and video analytics creators also take a
 * DeviceInfoProvider.
 */
using System;
using Configurator.MainMenu;
using Configurator.TabApplying;
using Configurator.TabAutomation;
using Configurator.TabCameras;
using Configurator.TabGis;
using Configurator.TabPermissions;
using Configurator.TabPlans;
using Configurator.TabProfiles;
using Configurator.TabServers;
using Configurator.TabVideoAnalytics;

namespace Configurator
{
    interface IViewModelsFactory
    {
        ICamerasViewModelsFactory CamerasViewModelsFactory { get; }
        IPermissionsViewModelsFactory PermissionsViewModelsFactory { get; }
        IServersViewModelsFactory ServersViewModelsFactory { get; }

        ICamerasInAnalyticsViewModelsFactory CamerasInAnalyticsViewModelsFactory { get; }

        ApplyingConfigVm CreateApplyingConfigVm();

        AutomationVm CreateAutomationVm(Action finishLoading, DeviceInfoProvider deviceInfoProvider);

        VideoAnalyticsVm CreateVideoAnalyticsVm(Action finishLoading,DeviceInfoProvider deviceInfoProvider);

        ProfileGridToursEditorVm CreateProfileGridToursEditorVm(Action finishLoading);

        PlansEditorVm CreatePlansEditorVm(Action finishLoading);

        GisEditorVm CreateGisEditorVm(Action finishLoading);

        /// <summary>
        /// Takes both loading callbacks and an existing CommonConfigEditorVm, so the common config
        /// editor has to be created before this view model.
        /// </summary>
        ChannelsConfigEditorVm CreateChannelsConfigEditorVm(DeviceInfoProvider deviceInfoProvider, CommonConfigEditorVm commonConfigEditorVm, Action finishLoading, Action startLoading);

        PermissionsEditorVm CreatePermissionsEditorVm(Action finishLoading);

        ServersConfigEditorVm CreateServersConfigEditorVm(Action finishLoading);
    }
}
