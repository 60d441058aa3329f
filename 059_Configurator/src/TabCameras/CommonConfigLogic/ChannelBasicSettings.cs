/*
 * Maps one channel's basic flags (motion detector, doorphone, special recorder license and
 * per-stream enablement) onto its SecChannel, storing false whenever a nullable value is null.
 */
using Gardalor;
using Gardalor.Config;
using Configurator.Common;

namespace Configurator.TabCameras.CommonConfigLogic
{
	internal class ChannelBasicSettings : IChannelBasicSettings
    {
		private readonly SecChannel _secChannel;

        public ChannelBasicSettings(SecChannel secChannel)
        {
			_secChannel = secChannel;
        }

        public bool? IsMotionDetectorActive
        {
			get => _secChannel.IsMotionDetectorEnabled;
			set => _secChannel.IsMotionDetectorEnabled = value ?? false;
        }

        public bool IsSpecialRecorderLicenseActive
        {
			get => _secChannel.IsOnlyRegistratorChannel;
			set => _secChannel.IsOnlyRegistratorChannel = value ;
        }

        /// <summary>
        /// The stream type must be a key of StreamsSettings or the lookup throws; IsEnabled belongs
        /// to that one stream, so other streams are untouched.
        /// </summary>
        public bool? IsStreamActive(Gardalor.StreamTypes streamType) => _secChannel.StreamsSettings[streamType].IsEnabled;

		public void SetIsStreamActive(Gardalor.StreamTypes streamType, bool? isStreamActive) => _secChannel.StreamsSettings[streamType].IsEnabled = isStreamActive ?? false;

		public bool? IsDoorphone
		{
			get => _secChannel.IsDoorphone;
			set => _secChannel.IsDoorphone = value ?? false;
		}
    }
}
