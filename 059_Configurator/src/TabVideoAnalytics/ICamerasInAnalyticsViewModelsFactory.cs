/*
 * Declares one method that builds a CameraVm from a camera, a device info provider and an analytic
 * Guid.
 */
using System;
using Gardalor.Config;

namespace Configurator.TabVideoAnalytics
{
	internal interface ICamerasInAnalyticsViewModelsFactory
	{
		CameraVm CreateCameraVm(SecChannel camera, IDeviceInfoProvider deviceInfoProvider, Guid analyticId);
	}
}
