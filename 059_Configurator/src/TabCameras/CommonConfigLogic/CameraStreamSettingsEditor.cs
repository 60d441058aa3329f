/*
 * Edits one stream type on one camera by reading and writing that type's entry in the camera's
 * StreamsSettings directly, so each change lands in the SecChannel at once. The two nullable role
 * flags stand for whether a client role is in the entry's StreamRoles collection. The count
 * methods answer through a multi-camera editor over this camera alone.
 */
using Configurator.TabCamerasForSecObject.CommonConfigLogic;
using System.Collections.Generic;
using Gardalor.Config;
using Configurator.Common;

namespace Configurator.TabCameras.CommonConfigLogic
{
	internal partial class CameraStreamSettingsEditor : ICameraStreamSettingsEditor
	{
		private readonly SecChannel _camera;

		private readonly Gardalor.StreamTypes _streamType;

		public CameraStreamSettingsEditor(SecChannel camera, Gardalor.StreamTypes streamType)
		{
			_camera = camera;
			_streamType = streamType;
		}

		public bool? IsStreamAvailableForDesktopClient
        {
			// Every access looks the entry up by _streamType, so StreamsSettings must hold that
			// key or the dictionary indexer throws KeyNotFoundException.
			get => _camera.StreamsSettings[_streamType].StreamRoles.Contains(CameraStreamRole.DesktopClient);
            set
            {
				// Null leaves the roles as they are, true adds the role and false removes it.
				if (!value.HasValue) return;

				if (value.Value)
				{
					_camera.StreamsSettings[_streamType].StreamRoles.Add(CameraStreamRole.DesktopClient);
				}
				else
				{
					_camera.StreamsSettings[_streamType].StreamRoles.Remove(CameraStreamRole.DesktopClient);
				}
            }
        }

		public bool? IsStreamAvailableForMobileClients
        {
			get => _camera.StreamsSettings[_streamType].StreamRoles.Contains(CameraStreamRole.MobileClient);
            set
            {
				if (!value.HasValue) return;

				if (value.Value)
				{
					_camera.StreamsSettings[_streamType].StreamRoles.Add(CameraStreamRole.MobileClient);
				}
				else
				{
					_camera.StreamsSettings[_streamType].StreamRoles.Remove(CameraStreamRole.MobileClient);
				}
            }
        }
    

        // The counts of the one camera, as the settings of several cameras count them.
        private MultiCameraStreamSettingsEditor Counts => new MultiCameraStreamSettingsEditor(new List<SecChannel> { _camera }, _streamType);

        /// <summary>
        /// Counts builds a new editor on each call, so every result reads the camera's current
        /// settings.
        /// </summary>
        public int GetCountOfCamerasWithEnabledStream() => Counts.GetCountOfCamerasWithEnabledStream();

        public int GetCountOfCamerasWithSelectedStreamFormat(VideoStreamFormats selectedStreamFormat) => Counts.GetCountOfCamerasWithSelectedStreamFormat(selectedStreamFormat);

        public int GetCountOfCamerasWithRoleOnStream(CameraStreamRole cameraStreamRole) => Counts.GetCountOfCamerasWithRoleOnStream(cameraStreamRole);
}
}
