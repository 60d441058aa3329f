/*
 * Declares a lookup and a save of trial licenses, keyed by server Guid. The lookup returns a bool
 * and hands the license back as an out parameter.
 */
using System;
using Gardalor;
using Gardalor.ClientServer;

namespace Configurator.TrialLicensing
{
	internal interface IPlateRecognitionTrialLicenseStorage : IService
	{
		bool TryGetTrialLicense(Guid serverId, out PlateRecognitionLicenseInfo licenseInfo);

		void SaveTrialLicense(Guid serverId, PlateRecognitionLicenseInfo licenseInfo);
	}
}
