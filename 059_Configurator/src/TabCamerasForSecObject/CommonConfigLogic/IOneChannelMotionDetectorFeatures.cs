/*
 * Declares bool queries about motion detection for one SecChannel, with no state shared between
 * calls.
 */
using Gardalor.Config;

namespace Configurator.TabCamerasForSecObject.CommonConfigLogic
{
	internal interface IOneChannelMotionDetectorFeatures
	{
		/// <summary>
		/// Turning on and turning off are separate checks, as are the internal and device
		/// detectors.
		/// </summary>
		bool CanTurnOnMotionDetector(SecChannel secChannel);

		bool CanTurnOffMotionDetector(SecChannel secChannel);

		bool CanUseInternalMotionDetector(SecChannel secChannel);

		bool CanUseDeviceMotionDetector(SecChannel secChannel);

		bool IsAltStreamTypeForAnalyseEnabled(SecChannel secChannel);

		bool IsMotionStartEndEventEnabled(SecChannel secChannel);

		bool IsInternalMotionDetectorActive(SecChannel secChannel);

		bool CanUseAnalyzeTemp(SecChannel secChannel);

		bool CanUseOnlyIFrame(SecChannel secChannel);
	}
}
