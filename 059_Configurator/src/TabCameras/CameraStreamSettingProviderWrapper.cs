/*
 * Wraps a CameraStreamSettingsProvider, built from the given channels config reader, behind
 * ICameraStreamSettingsProvider. The enabled-stream, stream-settings and multicast-port queries
 * are passed straight through, and the two role-based queries are answered from the enabled stream
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Gardalor.Config.CameraStreams;

namespace Configurator.TabCameras
{
    public class CameraStreamSettingProviderWrapper : ICameraStreamSettingsProvider
    {
        private readonly CameraStreamSettingsProvider _cameraStreamSettingsProvider;

        public CameraStreamSettingProviderWrapper(IChannelsConfigReader channelsConfigReader)
        {
            _cameraStreamSettingsProvider = new CameraStreamSettingsProvider(channelsConfigReader);
        }

        /// <summary>
        /// streamRole is not consulted: the result is the first enabled stream type, or the default
        /// StreamTypes value when the camera has none enabled.
        /// </summary>
        public Gardalor.StreamTypes GetAnyStreamTypeByRole(Guid cameraId, CameraStreamRole streamRole)
        {
            return GetEnabledStreamTypes(cameraId).FirstOrDefault();
        }

        /// <summary>
        /// Only the Translation role gets streams, namely every enabled stream type; any other role
        /// gets a new empty list, never null.
        /// </summary>
        public List<Gardalor.StreamTypes> GetAllStreamTypesByRole(Guid cameraId, CameraStreamRole streamRole)
        {
            if (streamRole == CameraStreamRole.Translation)
            {
                return GetEnabledStreamTypes(cameraId);
            }
            return new List<Gardalor.StreamTypes>();
        }

        public List<Gardalor.StreamTypes> GetEnabledStreamTypes(Guid cameraId)
        {
            return _cameraStreamSettingsProvider.GetEnabledStreamTypes(cameraId);
        }

        public Gardalor.Config.CameraStreamSettings GetStreamSettings(Guid cameraId, Gardalor.StreamTypes streamType)
        {
            return _cameraStreamSettingsProvider.GetStreamSettings(cameraId, streamType);
        }

        public int GetMulticastPort(Gardalor.StreamTypes streamType)
        {
            return _cameraStreamSettingsProvider.GetMulticastPort(streamType);
        }
    }
}
