using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.Config;
using Gardalor.IPDevice;
using Gardalor.IpDevices.Registration;
using Gardalor.RealTimeFrameProviding;

/// <summary>
/// What the camera models the system knows can do (the device types catalogue, DeviceTypes.json beside
/// the program), as the REST configuration checks a channel's settings against its model. An unknown
/// model supports nothing and has no brand.
/// </summary>
internal abstract class ConfigProvider2
{
    private readonly DevTypesManager _devTypes;

    protected ConfigProvider2(DevTypesManager devTypes)
    {
        _devTypes = devTypes;
    }

    public IEnumerable<DevType_RegInfo> DeviceTypes
    {
        get { return _devTypes.DevTypes.Values; }
    }

    public string GetDeviceBrandName(Guid devTypeId)
    {
        return Find(devTypeId)?.DevTypeBrandName;
    }

    public bool IsStreamSupported(Guid devTypeId, StreamTypes streamType)
    {
        return GetVideoStreamFormats(devTypeId, streamType).Count > 0;
    }

    public List<VideoStreamFormats> GetVideoStreamFormats(Guid devTypeId, StreamTypes streamType)
    {
        List<VideoStreamFormats> formats;
        DevType_RegInfo devType = Find(devTypeId);
        return devType != null && devType.StreamFormats.TryGetValue(streamType, out formats) ? formats : new List<VideoStreamFormats>();
    }

    public bool SoundIsSupported(Guid devTypeId)
    {
        return Find(devTypeId)?.HasSound == true;
    }

    public bool OutputSoundIsSupported(Guid devTypeId)
    {
        return Find(devTypeId)?.HasOutputSound == true;
    }

    public bool IoIsSupported(Guid devTypeId)
    {
        return Find(devTypeId)?.HasIo == true;
    }

    public bool PtzIsSupported(Guid devTypeId)
    {
        return Find(devTypeId)?.HasPtz == true;
    }

    public bool IsSecureConnectionSupported(Guid devTypeId)
    {
        return Find(devTypeId)?.HasSecureConnection == true;
    }

    public bool DeviceIsVideoServer(Guid devTypeId)
    {
        return Find(devTypeId)?.IsVideoServer == true;
    }

    public bool IsServerStartChannelFromOne(Guid devTypeId)
    {
        return Find(devTypeId)?.ServerStartChannelFromOne == true;
    }

    /// <summary>The model's network ports, by their default number, each with the number the channel reaches it at.</summary>
    public Dictionary<int, ExternalNetworkPortInfo> GetExternalNetworkPorts(Guid devTypeId, SecChannelPortSource portSource)
    {
        DevType_RegInfo devType = Find(devTypeId);
        if (devType == null)
        {
            return new Dictionary<int, ExternalNetworkPortInfo>();
        }
        return devType.ExternalNetworkPortDescriptors.ToDictionary(port => port.DefaultPortValue, port => portSource.GetPort(port.DefaultPortValue));
    }

    private DevType_RegInfo Find(Guid devTypeId)
    {
        DevType_RegInfo devType;
        return _devTypes.DevTypes.TryGetValue(devTypeId, out devType) ? devType : null;
    }
}
