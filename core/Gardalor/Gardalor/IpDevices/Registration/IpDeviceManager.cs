using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Gardalor.IPDevice;

namespace Gardalor.IpDevices.Registration
{
    /// <summary>
    /// The device models' stream formats and frame sizes, as the device registry (DevTypesManager)
    /// describes them.
    /// </summary>
    public class IpDeviceManager
    {
        private static IpDeviceManager _instance;
        private readonly DevTypesManager _devTypesManager;

        public IpDeviceManager(DevTypesManager devTypesManager)
        {
            _devTypesManager = devTypesManager;
        }

        public static IpDeviceManager GetInstance()
        {
            return _instance ?? (_instance = new IpDeviceManager(DevTypesManager.GetInstance()));
        }

        /// <summary>By model id, then by stream format: what the model offers for each of its streams in that format.</summary>
        public Dictionary<Guid, Dictionary<VideoStreamFormats, MediaStream_RegInfo>> RtfrReferences
        {
            get
            {
                return _devTypesManager.DevTypes.ToDictionary(devType => devType.Key, devType => GetMediaStreams(devType.Value));
            }
        }

        /// <summary>The frame sizes each model (by id) can send.</summary>
        public Dictionary<Guid, List<Resolution>> DeviceResolutions
        {
            get
            {
                return _devTypesManager.DevTypes.ToDictionary(devType => devType.Key, devType => devType.Value.Resolutions);
            }
        }

        /// <summary>The driver of each model (by id).</summary>
        public Dictionary<Guid, DriverRegistration> DriverRegistrations
        {
            get
            {
                return _devTypesManager.DevTypes.ToDictionary(devType => devType.Key, devType => new DriverRegistration(devType.Value));
            }
        }

        private static Dictionary<VideoStreamFormats, MediaStream_RegInfo> GetMediaStreams(DevType_RegInfo devType)
        {
            IEnumerable<VideoStreamFormats> formats = devType.DeviceParametersMap.Values.SelectMany(map => map.Keys).Distinct();
            // One entry per stream in the streams' order: main, second, third, fourth.
            StreamTypes[] streams = { StreamTypes.Main, StreamTypes.Second, StreamTypes.Third, StreamTypes.Fourth };
            return formats.ToDictionary(
                format => format,
                format => new MediaStream_RegInfo
                {
                    Capabilities =
                    {
                        SupportedExtraParameters = streams
                            .Select(stream => devType.DeviceParametersMap.TryGetValue(stream, out Dictionary<VideoStreamFormats, DeviceParameters> map) &&
                                              map.TryGetValue(format, out DeviceParameters parameters)
                                                  ? parameters
                                                  : default(DeviceParameters))
                            .ToArray()
                    }
                });
        }
    }
}
