/*
 * Bundles the motion detection settings and the stream settings with one chosen detecting mode.
 * AnalyseTempIsActiveValidator switches on that mode.
 */
using Configurator.Common;
using Configurator.TabCameras;
using Configurator.TabCameras.CommonConfigLogic;

namespace Configurator.SettingsValidator.MotionDetection
{
	internal class AnalyseTempIsActiveValidationSettings
	{
		internal enum DetectingType
		{
			Unknown,
			Optimized,
			IframesOnly,
			Fixed
		}
		public IChannelMotionDetectionSettings ChannelMotionDetectionSettings { get; }
		public ICameraStreamsSettingsEditor CameraStreamsSettingsEditor { get; }

		/// <summary>
		/// Nullable so that, when no flag was chosen, the property reads back as Unknown.
		/// </summary>
		private DetectingType? _selectedDetectingType;

		public DetectingType SelectedDetectingType
		{
			get => _selectedDetectingType ?? DetectingType.Unknown;
			set => _selectedDetectingType = value;
		}

		public AnalyseTempIsActiveValidationSettings(
			IChannelMotionDetectionSettings channelMotionDetectionSettings, ICameraStreamsSettingsEditor cameraStreamsSettingsEditor,
			bool isOptimized, bool isIFramesOnly, bool isFixed)
		{
			ChannelMotionDetectionSettings = channelMotionDetectionSettings;
			CameraStreamsSettingsEditor = cameraStreamsSettingsEditor;
			// The flags are applied in order, so a later true flag overwrites an earlier one. For
			// example, isOptimized and isFixed both true give Fixed, and all false leave Unknown.
			if (isOptimized)
				SelectedDetectingType = DetectingType.Optimized;

			if (isIFramesOnly)
				SelectedDetectingType = DetectingType.IframesOnly;

			if (isFixed)
				SelectedDetectingType = DetectingType.Fixed;
		}
	}
}
