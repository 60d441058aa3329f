/*
 * Answers device-capability questions for a whole group of channels, so one settings editor can
 * serve channels of different device types. Most queries ignore the devTypeId argument. They
 * return true when the wrapped provider says so for the device type of any channel in the list, so
 * an empty list gives false. Some members return fixed values regardless of the channels, and
 * those with no group-level answer throw NotSupportedException. The list is held by reference, so
 * later changes to it are seen by every query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Config;
using Gardalor.IpDevices.NetworkPorts;
using Gardalor.IpDevices.Registration;
using Gardalor.RealTimeFrameProviding;
using DeviceStorageType = Gardalor.Persistence.DeviceStorageType;

namespace Configurator.TabCamerasForSecObject
{
    class ObjectFeaturesInfoProvider : DeviceInfoProvider
    {
        /// <summary>
        /// Channels whose device types are consulted. In the group editor this is every channel of
        /// the object, not only the editable ones.
        /// </summary>
        readonly List<SecChannel> _secChannels;
        readonly DeviceInfoProvider _deviceInfoProvider;

        public ObjectFeaturesInfoProvider(List<SecChannel> secChannels, DeviceInfoProvider deviceInfoProvider)
        {
            _secChannels = secChannels;
            _deviceInfoProvider = deviceInfoProvider;
        }

        public bool DeviceIsDvr(Guid devTypeId)
        {
            // devTypeId is not used. A single channel of a DVR device type among ordinary camera
            // channels makes this true for the whole group.
            return _secChannels.Any(secChannel => _deviceInfoProvider.DeviceIsDvr(secChannel.DevTypeId));
        }

        public bool DeviceIsVideoServer(Guid devTypeId)
        {
            return _secChannels.Any(secChannel => _deviceInfoProvider.DeviceIsVideoServer(secChannel.DevTypeId));
        }

        public bool DeviceIsDoorphone(Guid devTypeId)
        {
            return _secChannels.Any(secChannel => _deviceInfoProvider.DeviceIsDoorphone(secChannel.DevTypeId));
        }

        public bool IsServerStartChannelFromOne(Guid devTypeId)
        {
            return _secChannels.Any(secChannel => _deviceInfoProvider.IsServerStartChannelFromOne(secChannel.DevTypeId));
        }

        public bool MotionDetectionIsSupported(Guid devTypeId)
        {
            return _secChannels.Any(secChannel => _deviceInfoProvider.MotionDetectionIsSupported(secChannel.DevTypeId));
        }

        /// <summary>
        /// Each channel is checked with the same stream type, and the result is true if any
        /// channel's device type supports it.
        /// </summary>
        public bool IsStreamSupported(Guid devTypeId, StreamTypes streamType)
        {
            return _secChannels.Any(secChannel => _deviceInfoProvider.IsStreamSupported(secChannel.DevTypeId, streamType));
        }

        public bool IsSoundSupported(Guid devTypeId, StreamTypes streamType, VideoStreamFormats streamFormat)
        {
            return _secChannels.Any(secChannel => _deviceInfoProvider.IsSoundSupported(secChannel.DevTypeId, streamType, streamFormat));
        }

        public bool IoIsSupported(Guid devTypeId)
        {
            return _secChannels.Any(secChannel => _deviceInfoProvider.IoIsSupported(secChannel.DevTypeId));
        }

        /// <summary>
        /// Fixed at false for the group, whatever the channels' types; WasherIsSupported below
        /// behaves the same way.
        /// </summary>
        public bool PanoramicModesAreSupported(Guid devTypeId)
        {
            return false;
        }

        public bool SoundIsSupported(Guid devTypeId)
        {
            return _secChannels.Any(secChannel => _deviceInfoProvider.SoundIsSupported(secChannel.DevTypeId));
        }

        public bool OutputSoundIsSupported(Guid devTypeId)
        {
            return _secChannels.Any(secChannel => _deviceInfoProvider.OutputSoundIsSupported(secChannel.DevTypeId));
        }

        public bool WasherIsSupported(Guid devTypeId)
        {
            return false;
        }

        public bool PtzIsSupported(Guid devTypeId)
        {
            return _secChannels.Any(secChannel => _deviceInfoProvider.PtzIsSupported(secChannel.DevTypeId));
        }

        /// <summary>
        /// This and the next three members return true without consulting any channel.
        /// </summary>
        public bool SdVideoCorrectionIsSupported(Guid devTypeId)
        {
            return true;
        }

        public bool SdVideoStabilizationIsSupported(Guid devTypeId)
        {
            return true;
        }

        public bool ArchiveIsSupported(Guid devTypeId)
        {
            return true;
        }

        public bool StorageConcurrentAccessIsSupported(Guid devTypeId)
        {
            return true;
        }

        public bool OnlyCamerasAreSupported(Guid devTypeId)
        {
            return _secChannels.Any(secChannel => _deviceInfoProvider.OnlyCamerasAreSupported(secChannel.DevTypeId));
        }

        /// <summary>
        /// Builds the union of each channel's formats in first-seen order, without duplicates.
        /// Channels returning [F1, F2] and [F2, F3] give [F1, F2, F3]. An empty channel list gives
        /// an empty list.
        /// </summary>
        public List<VideoStreamFormats> GetVideoStreamFormats(Guid devTypeId, StreamTypes streamType)
        {
            var formats = new List<VideoStreamFormats>();
            foreach (var channel in _secChannels)
            {
                var subFormats = _deviceInfoProvider.GetVideoStreamFormats(channel.DevTypeId, streamType);
                foreach (VideoStreamFormats format in subFormats)
                {
                    if (!formats.Contains(format))
                        formats.Add(format);
                }
            }
            return formats;
        }

        /// <summary>
        /// Reports integrated storage for the group without consulting the channels.
        /// </summary>
        public DeviceStorageType GetDeviceStorageType(Guid devTypeId)
        {
            return DeviceStorageType.Integrated;
        }

        public bool IsSecureConnectionSupported(Guid devTypeId)
        {
            return _secChannels.Any(secChannel => _deviceInfoProvider.IsSecureConnectionSupported(secChannel.DevTypeId));
        }

        public CameraBuiltInAnalystDescription[] GetCameraBuiltInAnalystDescriptions(Guid devTypeId)
        {
            // No built-in analytics are offered at group level; an empty array is returned rather
            // than null.
            return Array.Empty<CameraBuiltInAnalystDescription>();
        }

        public string GetDeviceModelName(Guid devTypeId)
        {
            // There is no single model name for a group, so this throws on every call. Every later
            // member except GetDeviceBrandName also throws.
            throw new NotSupportedException();
        }

        public string GetDeviceBrandName(Guid devTypeId)
        {
            // Returns an empty brand name rather than combining the channels' brands.
            return "";
        }

        public string GetMainConnectionTypeDescription(Guid devTypeId, VideoStreamFormats streamFormat)
        {
            throw new NotSupportedException();
        }

        public List<ExternalNetworkPortDescriptor> GetExternalNetworkPortDescriptors(Guid devTypeId)
        {
            throw new NotSupportedException();
        }

        public Dictionary<StreamTypes, Dictionary<VideoStreamFormats, DeviceParameters>> GetDeviceParametersMap(Guid devTypeId)
        {
            throw new NotSupportedException();
        }

        public NetworkConnectionTypes? TryFindNetworkConnectionType(Guid devTypeId, VideoStreamFormats streamFormat)
        {
            throw new NotSupportedException();
        }

        public PanoramicMode[] GetPanoramicModes(Guid devTypeId)
        {
            throw new NotSupportedException();
        }

        public Dictionary<int, ExternalNetworkPortInfo> GetExternalNetworkPorts(Guid devTypeId, IChannelConnectionSettings chDef)
        {
            throw new NotSupportedException();
        }

        public double[] GetArchivePlaybackSpeeds(Guid devTypeId)
        {
            throw new NotSupportedException();
        }
    }
}
