/*
 * Extends IDisposable, so owners dispose it when they are done with background updates.
 */
using System;

namespace Configurator.TrialLicensing
{
	internal interface IPlateRecognitionTrialLicenseBackgroundUpdater : IDisposable
	{
		void UpdateInBackground();
	}
}
