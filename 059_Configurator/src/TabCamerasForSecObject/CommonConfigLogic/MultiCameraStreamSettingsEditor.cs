/*
 * Edits one stream type across a group of cameras at once. The two nullable flags hold the
 * group-wide choice for desktop and mobile live viewing. Setting a flag to true or false adds or
 * removes the matching role on that stream of every camera whose stream is enabled. Setting a flag
 * to null is only stored and changes no camera. The count methods report how many cameras in the
 * shared list match a given state of this stream.
 */
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Config;
using Configurator.Common;

namespace Configurator.TabCamerasForSecObject.CommonConfigLogic
{
    class MultiCameraStreamSettingsEditor : ICameraStreamSettingsEditor
    {
        /// <summary>
        /// Held by reference, so every change made here lands on the same SecChannel objects the
        /// caller passed in.
        /// </summary>
        private readonly List<SecChannel> _cameras;
        private readonly StreamTypes _streamType;

        /// <summary>
        /// Starts as null and is never derived from the cameras' current roles; only a caller's
        /// assignment gives it a value.
        /// </summary>
        private bool? _isStreamAvailableForDesktopClient;
        private bool? _isStreamAvailableForMobileClients;

        public MultiCameraStreamSettingsEditor(List<SecChannel> cameras,
                                               StreamTypes      streamType)
        {
            _cameras                           = cameras;
            _streamType                        = streamType;
            _isStreamAvailableForDesktopClient = null;
            _isStreamAvailableForMobileClients = null;
        }

        public bool? IsStreamAvailableForDesktopClient
        {
            get { return _isStreamAvailableForDesktopClient; }
            set
            {
                _isStreamAvailableForDesktopClient = value;

                // The null is kept for the getter, but camera roles stay as they are.
                if (value == null)
                {
                    return;
                }

                // The desktop flag maps to the LiveLogNotMobile role, and the mobile flag below
                // maps to LiveLogMobile.
                ApplyCameraStreamRoleSettingsForAllCameras(CameraStreamRole.LiveLogNotMobile, value.Value);
            }
        }

        public bool? IsStreamAvailableForMobileClients
        {
            get { return _isStreamAvailableForMobileClients; }
            set
            {
                _isStreamAvailableForMobileClients = value;

                if (value == null)
                {
                    return;
                }

                ApplyCameraStreamRoleSettingsForAllCameras(CameraStreamRole.LiveLogMobile, value.Value);
            }
        }

        public int GetCountOfCamerasWithEnabledStream()
        {
            // Assumes every camera's StreamsSettings has an entry for this stream type.
            return _cameras.Count(camera => camera.StreamsSettings[_streamType].IsEnabled);
        }

        public int GetCountOfCamerasWithSelectedStreamFormat(VideoStreamFormats selectedStreamFormat)
        {
            // Only enabled streams count: with three cameras set to the chosen format and one of
            // them disabled, the result is 2.
            return _cameras.Count(camera => camera.StreamsSettings[_streamType].Parameters.StreamFormat == selectedStreamFormat &&
                                            camera.StreamsSettings[_streamType].IsEnabled);
        }

        public int GetCountOfCamerasWithRoleOnStream(CameraStreamRole cameraStreamRole)
        {
            // Unlike the format count, a role on a disabled stream is still counted here.
            return _cameras.Count(camera => camera.StreamsSettings[_streamType].StreamRoles.Contains(cameraStreamRole));
        }

        /// <summary>
        /// Cameras whose stream is disabled are skipped, so with four cameras and one disabled,
        /// only three get the role added or removed.
        /// </summary>
        private void ApplyCameraStreamRoleSettingsForAllCameras(CameraStreamRole cameraStreamRole, bool newValue)
        {
            foreach (var camera in _cameras)
            {
                if (!camera.StreamsSettings[_streamType].IsEnabled)
                {
                    continue;
                }

                if (newValue)
                {
                    camera.StreamsSettings[_streamType].StreamRoles.Add(cameraStreamRole);
                }
                else
                {
                    camera.StreamsSettings[_streamType].StreamRoles.Remove(cameraStreamRole);
                }
            }
        }
    }
}
