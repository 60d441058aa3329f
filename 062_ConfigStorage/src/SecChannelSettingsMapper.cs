/*
 * Applies a REST connection-settings request to an existing SecChannel, then validates and
 * corrects the result against what the channel's device model supports, as reported by
 * ConfigProvider2. ModifySecChannel first copies every supplied value onto the channel. Then a
 * chain of checks reads the merged channel state. A check throws RestParsingException or
 * RestConfigurationBrokenException when the request explicitly asks for something the model cannot
 * do, and quietly turns off unsupported features the request did not mention. A check that throws
 * leaves the channel already holding the copied values. Per-stream values can come from a nested
 * StreamsSettings object or from flat fields; where both exist, the nested value wins.
 */
using Gardalor;
using Gardalor.Config;
using Gardalor.ClientServer.Rest.Channels.JsonObjects;
using Gardalor.Rest.Exceptions;
using Gardalor.RealTimeFrameProviding;
using ConfigStorage.Rest.Configure.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;

internal class SecChannelSettingsMapper : ISecChannelSettingsMapper {
  /// <summary>
  /// Source of every per-model capability query. Each query is keyed by the channel's DevTypeId,
  /// which ModifyFieldsValues sets from the request's ModelId before any check runs.
  /// </summary>
  private readonly ConfigProvider2 _configProvider;

  public SecChannelSettingsMapper(ConfigProvider2 configProvider) {
    this._configProvider = configProvider;
  }

  /// <summary>
  /// Copying has to come first, because every check reads the channel, not the request. For
  /// example, when a model lacks sound, the IsSoundOn value copied in ModifyFieldsValues is reset
  /// to false by CheckIoAndSoundValues.
  /// </summary>
  public void ModifySecChannel(SecChannel secChannel, RestConnectionSettings setings) {
    ModifyFieldsValues(secChannel, setings);
    CheckFieldsValues(secChannel, setings);
  }

  /// <summary>
  /// Partial update. A null reference or a nullable without a value means "keep the stored value".
  /// ModelId is the exception: an empty Guid is rejected, so every request must name a model.
  /// </summary>
  private void ModifyFieldsValues(SecChannel secChannel, RestConnectionSettings settings) {

    string hostname = settings.Hostname;
    // A null hostname keeps the stored Ip, but a hostname that is present and empty or whitespace
    // is rejected rather than ignored.
    if (hostname != null) {
      if (String.IsNullOrWhiteSpace(hostname))
        throw new RestParsingException("value of hostname is empty");

      secChannel.Ip = hostname;
    }

    if (settings.Login != null)
      secChannel.Login = settings.Login;

    if (settings.Password != null)
      secChannel.Password = settings.Password;

    var modelId = settings.ModelId;
    if (modelId == Guid.Empty)
      throw new RestParsingException("value of modelId is empty");

    // The model is replaced unconditionally, so all capability checks afterwards are judged
    // against the requested model, not the previously stored one.
    secChannel.DevTypeId = modelId;

    if (settings.SoundReceivingEnabled.HasValue)
      secChannel.IsSoundOn = settings.SoundReceivingEnabled.Value;

    if (settings.PtzEnabled.HasValue)
      secChannel.IsPTZ = settings.PtzEnabled.Value;

    if (settings.Ipv6Enabled.HasValue)
      secChannel.IsIpv6Enabled = settings.Ipv6Enabled.Value;

    if (settings.MultiChannelServerEnabled.HasValue)
      secChannel.IsMultiChannelServer = settings.MultiChannelServerEnabled.Value;

    if (settings.MultiChannelServerChannelNum.HasValue)
      secChannel.ChannelNum = settings.MultiChannelServerChannelNum.Value;

    if (settings.IoProcessingEnabled.HasValue)
      secChannel.IsIOProcessingOn = settings.IoProcessingEnabled.Value;

    if (settings.SoundTransmittingEnabled.HasValue)
      secChannel.IsTransmitSoundOn = settings.SoundTransmittingEnabled.Value;

    // The port map written here is not final. CheckNetworkPortsValues later replaces
    // ExternalNetworkPorts with the map the provider returns for the model and a
    // SecChannelPortSource built over this channel.
    ModifyNetworPortsValues(secChannel, settings);

    ModifyStreamsSettingsValues(secChannel, settings);

    if (settings.SoundVolume.HasValue)
      secChannel.SoundVolume = settings.SoundVolume.Value;

    // The flag is inverted: DirectNetworkConnectionToCameraEnabled = true stores IsProxyEnabled =
    // false, and false stores true.
    if (settings.DirectNetworkConnectionToCameraEnabled.HasValue)
      secChannel.IsProxyEnabled = !settings.DirectNetworkConnectionToCameraEnabled.Value;

    if (settings.GpuClientVideoDecodingEnabled.HasValue)
      secChannel.IsUseDXVA = settings.GpuClientVideoDecodingEnabled.Value;

    if (settings.AlternativeVideoDecoderEnabled.HasValue)
      secChannel.IsUseAlternativeDecoder = settings.AlternativeVideoDecoderEnabled.Value;

    if (settings.IsSecureConnectionEnabled.HasValue)
      secChannel.IsSecureConnectionEnabled = settings.IsSecureConnectionEnabled.Value;
  }

  /// <summary>
  /// A null list keeps the stored ports, while an empty list yields an empty map. Duplicate
  /// PortValue entries are rejected: ports {80→8080, 554→8080} give 2 entries but only 1 distinct
  /// value, so it throws. The dictionary is keyed by DefaultPortValue, so ToDictionary itself
  /// throws ArgumentException on a repeated DefaultPortValue.
  /// </summary>
  private void ModifyNetworPortsValues(SecChannel secChannel, RestConnectionSettings setings) {
    List<RestExternalNetworkPortInfo> networkPortInfos = setings.ExternalNetworkPorts;
    if (networkPortInfos is null)
      return;

    if (networkPortInfos.Select(rest => rest.PortValue).Distinct().Count() != networkPortInfos.Count)
      throw new RestParsingException("field externalNetworkPortInfos has dublicate values");

    secChannel.ExternalNetworkPorts = networkPortInfos.ToDictionary(
        networkPortInfo => networkPortInfo.DefaultPortValue,
        info => new ExternalNetworkPortInfo(info.PortValue, info.IsExternallyDefined));
  }

  private void ModifyStreamsSettingsValues(SecChannel secChannel, RestConnectionSettings settings) {
    var streamsSettings = settings.StreamsSettings;

    #region IsEnabled

    if (streamsSettings?.AlternativeStreamSettings?.VideoStreamEnabled != null) {
      secChannel.StreamsSettings[StreamTypes.alt].IsEnabled = streamsSettings.AlternativeStreamSettings.VideoStreamEnabled.Value;
    }
    else if (settings.AltVideoStreamEnabled.HasValue) {
      secChannel.StreamsSettings[StreamTypes.alt].IsEnabled = settings.AltVideoStreamEnabled.Value;
    }

    if (streamsSettings?.SecondAlternativeStreamSettings?.VideoStreamEnabled != null) {
      secChannel.StreamsSettings[StreamTypes.secondAlt].IsEnabled = streamsSettings.SecondAlternativeStreamSettings.VideoStreamEnabled.Value;
    }

    if (streamsSettings?.ThirdAlternativeStreamSettings?.VideoStreamEnabled != null) {
      secChannel.StreamsSettings[StreamTypes.thirdAlt].IsEnabled = streamsSettings.ThirdAlternativeStreamSettings.VideoStreamEnabled.Value;
    }

    #endregion

    #region VideoStreamFormat

    if (streamsSettings?.MainStreamSettings?.VideoFormat != null) {
      secChannel.StreamsSettings[StreamTypes.main].Parameters.StreamFormat = streamsSettings.MainStreamSettings.VideoFormat.Value;
    }
    else if (settings.MainVideoStreamFormat.HasValue) {
      secChannel.StreamsSettings[StreamTypes.main].Parameters.StreamFormat = settings.MainVideoStreamFormat.Value;
    }

    if (streamsSettings?.AlternativeStreamSettings?.VideoFormat != null) {
      secChannel.StreamsSettings[StreamTypes.alt].Parameters.StreamFormat = streamsSettings.AlternativeStreamSettings.VideoFormat.Value;
    }
    else if (settings.AltVideoStreamFormat.HasValue) {
      secChannel.StreamsSettings[StreamTypes.alt].Parameters.StreamFormat = settings.AltVideoStreamFormat.Value;
    }

    if (streamsSettings?.SecondAlternativeStreamSettings?.VideoFormat != null) {
      secChannel.StreamsSettings[StreamTypes.secondAlt].Parameters.StreamFormat =
          streamsSettings.SecondAlternativeStreamSettings.VideoFormat.Value;
    }

    if (streamsSettings?.ThirdAlternativeStreamSettings?.VideoFormat != null) {
      secChannel.StreamsSettings[StreamTypes.thirdAlt].Parameters.StreamFormat =
          streamsSettings.ThirdAlternativeStreamSettings.VideoFormat.Value;
    }

    #endregion

    #region AdditionalVideoParams

    if (streamsSettings?.MainStreamSettings?.VideoAdditionalParams != null) {
      secChannel.StreamsSettings[StreamTypes.main].Parameters.AdditionalParams = streamsSettings.MainStreamSettings.VideoAdditionalParams;
    }
    else if (settings.MainVideoAdditionalParams != null) {
      secChannel.StreamsSettings[StreamTypes.main].Parameters.AdditionalParams = settings.MainVideoAdditionalParams;
    }

    if (streamsSettings?.AlternativeStreamSettings?.VideoAdditionalParams != null) {
      secChannel.StreamsSettings[StreamTypes.alt].Parameters.AdditionalParams = streamsSettings.AlternativeStreamSettings.VideoAdditionalParams;
    }
    else if (settings.AltVideoAdditionalParams != null) {
      secChannel.StreamsSettings[StreamTypes.alt].Parameters.AdditionalParams = settings.AltVideoAdditionalParams;
    }

    if (streamsSettings?.SecondAlternativeStreamSettings?.VideoAdditionalParams != null) {
      secChannel.StreamsSettings[StreamTypes.secondAlt].Parameters.AdditionalParams =
          streamsSettings.SecondAlternativeStreamSettings.VideoAdditionalParams;
    }

    if (streamsSettings?.ThirdAlternativeStreamSettings?.VideoAdditionalParams != null) {
      secChannel.StreamsSettings[StreamTypes.thirdAlt].Parameters.AdditionalParams =
          streamsSettings.ThirdAlternativeStreamSettings.VideoAdditionalParams;
    }

    #endregion

    #region RotationMode

    if (streamsSettings?.MainStreamSettings?.RotationMode != null) {
      secChannel.StreamsSettings[StreamTypes.main].RotationMode = streamsSettings.MainStreamSettings.RotationMode.Value;
    }
    else if (settings.MainStreamRotationMode.HasValue) {
      secChannel.StreamsSettings[StreamTypes.main].RotationMode = settings.MainStreamRotationMode.Value;
    }

    if (streamsSettings?.AlternativeStreamSettings?.RotationMode != null) {
      secChannel.StreamsSettings[StreamTypes.alt].RotationMode = streamsSettings.AlternativeStreamSettings.RotationMode.Value;
    }
    else if (settings.AltStreamRotationMode.HasValue) {
      secChannel.StreamsSettings[StreamTypes.alt].RotationMode = settings.AltStreamRotationMode.Value;
    }

    if (streamsSettings?.SecondAlternativeStreamSettings?.RotationMode != null) {
      secChannel.StreamsSettings[StreamTypes.secondAlt].RotationMode = streamsSettings.SecondAlternativeStreamSettings.RotationMode.Value;
    }

    if (streamsSettings?.ThirdAlternativeStreamSettings?.RotationMode != null) {
      secChannel.StreamsSettings[StreamTypes.thirdAlt].RotationMode = streamsSettings.ThirdAlternativeStreamSettings.RotationMode.Value;
    }

    #endregion

    #region StreamRoles

    // Roles are replaced, not merged. A non-null empty list removes every role from that stream,
    // which can later make CheckStreamsRoles fail if it leaves no Remote or recording stream.
    if (streamsSettings?.MainStreamSettings?.Roles != null) {
      secChannel.StreamsSettings[StreamTypes.main].StreamRoles.Clear();
      streamsSettings.MainStreamSettings.Roles.ForEach(x => secChannel.StreamsSettings[StreamTypes.main].StreamRoles.Add(x));
    }

    if (streamsSettings?.AlternativeStreamSettings?.Roles != null) {
      secChannel.StreamsSettings[StreamTypes.alt].StreamRoles.Clear();
      streamsSettings.AlternativeStreamSettings.Roles.ForEach(x => secChannel.StreamsSettings[StreamTypes.alt].StreamRoles.Add(x));
    }

    if (streamsSettings?.SecondAlternativeStreamSettings?.Roles != null) {
      secChannel.StreamsSettings[StreamTypes.secondAlt].StreamRoles.Clear();
      streamsSettings.SecondAlternativeStreamSettings.Roles.ForEach(x => secChannel.StreamsSettings[StreamTypes.secondAlt].StreamRoles.Add(x));
    }

    if (streamsSettings?.ThirdAlternativeStreamSettings?.Roles != null) {
      secChannel.StreamsSettings[StreamTypes.thirdAlt].StreamRoles.Clear();
      streamsSettings.ThirdAlternativeStreamSettings.Roles.ForEach(x => secChannel.StreamsSettings[StreamTypes.thirdAlt].StreamRoles.Add(x));
    }

    #endregion
  }

  /// <summary>
  /// The model is validated first: an empty or null brand name for DevTypeId means an unknown
  /// model, and every later check depends on a known one. CheckNetworkPortsValues rebuilds the port
  /// map for the model. CheckStreamsRoles runs last so it sees the roles after all edits.
  /// </summary>
  private void CheckFieldsValues(SecChannel secChannel, RestConnectionSettings settings) {

    if (String.IsNullOrEmpty(this._configProvider.GetDeviceBrandName(secChannel.DevTypeId)))
      throw new RestParsingException($"value of {nameof(settings.ModelId)} ({settings.ModelId}) is incorrect");

    CheckStreamsSupport(secChannel, settings);

    CheckMultiChannelServerValues(secChannel, settings);

    CheckNetworkPortsValues(secChannel, settings);

    CheckPtzValues(secChannel, settings);

    CheckIoAndSoundValues(secChannel, settings);

    CheckVideoStreamFormatsValues(secChannel, settings);

    CheckDxvaAndAlternativeDecoder(secChannel, settings);

    CheckSecureConnectionValues(secChannel, settings);

    CheckStreamsRoles(secChannel, settings);
  }

  private void CheckStreamsSupport(SecChannel secChannel, RestConnectionSettings settings) {
    // Uses the same precedence as the modify step, nested first. The name in the error message is
    // chosen separately: if the flat AltVideoStreamEnabled field was sent at all, its name is
    // reported. With nested true and flat false, the checked value is true, yet the error names
    // AltVideoStreamEnabled.
    var altStreamIsEnabled = settings.StreamsSettings?.AlternativeStreamSettings?.VideoStreamEnabled ?? settings.AltVideoStreamEnabled;
    var valueName = settings.AltVideoStreamEnabled == null
        ? $"{nameof(RestStreamSettings.VideoStreamEnabled)}"
        : $"{nameof(settings.AltVideoStreamEnabled)}";
    CheckStreamSupport(StreamTypes.alt, secChannel, altStreamIsEnabled, valueName);

    CheckStreamSupport(StreamTypes.secondAlt, secChannel, settings.StreamsSettings?.SecondAlternativeStreamSettings?.VideoStreamEnabled,
                       nameof(RestStreamSettings.VideoStreamEnabled));

    CheckStreamSupport(StreamTypes.thirdAlt, secChannel, settings.StreamsSettings?.ThirdAlternativeStreamSettings?.VideoStreamEnabled,
                       nameof(RestStreamSettings.VideoStreamEnabled));
  }

  /// <summary>
  /// A supported stream is left untouched. For an unsupported stream, an explicit true from the
  /// request throws. Otherwise the stored enable flag is forced off, which also clears a flag left
  /// over from a previous model. The message text says "alt stream" for every stream type.
  /// </summary>
  private void CheckStreamSupport(StreamTypes streamType, SecChannel secChannel, bool? isVideoStreamEnabled, string valueName) {
    if (this._configProvider.IsStreamSupported(secChannel.DevTypeId, streamType))
      return;

    if (isVideoStreamEnabled is true)
      throw new RestParsingException($"value of {valueName} is incorrect, alt stream is not supported");

    if (secChannel.StreamsSettings[streamType].IsEnabled)
      secChannel.StreamsSettings[streamType].IsEnabled = false;
  }

  private void CheckVideoStreamFormatsValues(SecChannel secChannel, RestConnectionSettings settings) {
    // Same precedence as the modify step: nested VideoFormat first, then the flat main/alt field.
    // The second and third streams have only the nested source.
    VideoStreamFormats? videoStreamFormatMain =
        settings.StreamsSettings?.MainStreamSettings?.VideoFormat ?? settings.MainVideoStreamFormat;
    VideoStreamFormats? videoStreamFormatAlt =
        settings.StreamsSettings?.AlternativeStreamSettings?.VideoFormat ?? settings.AltVideoStreamFormat;
    VideoStreamFormats? videoStreamFormatSecondAlt =
        settings.StreamsSettings?.SecondAlternativeStreamSettings?.VideoFormat;
    VideoStreamFormats? videoStreamFormatThirdAlt =
        settings.StreamsSettings?.ThirdAlternativeStreamSettings?.VideoFormat;

    var videoFormatMainValueName = settings.MainVideoStreamFormat == null
        ? $"{nameof(RestStreamSettings.VideoFormat)}"
        : $"{nameof(settings.MainVideoStreamFormat)}";
    var videoFormatAltValueName = settings.AltVideoStreamFormat == null
        ? $"{nameof(RestStreamSettings.VideoFormat)}"
        : $"{nameof(settings.AltVideoStreamFormat)}";

    CheckVideoStreamFormatsValue(StreamTypes.main, secChannel, videoStreamFormatMain, videoFormatMainValueName);
    CheckVideoStreamFormatsValue(StreamTypes.alt, secChannel, videoStreamFormatAlt, videoFormatAltValueName);
    CheckVideoStreamFormatsValue(StreamTypes.secondAlt, secChannel, videoStreamFormatSecondAlt,
                                 $"{nameof(RestStreamSettings.VideoFormat)}");
    CheckVideoStreamFormatsValue(StreamTypes.thirdAlt, secChannel, videoStreamFormatThirdAlt,
                                 $"{nameof(RestStreamSettings.VideoFormat)}");
  }

  /// <summary>
  /// A format the request names explicitly must be in the model's list for that stream, or the
  /// request is rejected. The stored format is then coerced even when the request named none. If
  /// the list is non-empty and lacks the stored format, manual is chosen when offered, otherwise
  /// the first entry. For example, with supported [h264, manual] and stored mjpeg, the result is
  /// manual. An empty list resets the format to _default.
  /// </summary>
  private void CheckVideoStreamFormatsValue(StreamTypes streamType, SecChannel secChannel, VideoStreamFormats? videoStreamFormat, string valueName) {
    List<VideoStreamFormats> supportedFormats = this._configProvider.GetVideoStreamFormats(secChannel.DevTypeId, streamType);

    if (videoStreamFormat.HasValue && !supportedFormats.Contains(videoStreamFormat.Value))
      throw new RestParsingException($"value of {valueName} is incorrect. This format is not supported");

    if (supportedFormats.Any()) {
      if (!supportedFormats.Contains(secChannel.StreamsSettings[streamType].Parameters.StreamFormat))
        secChannel.StreamsSettings[streamType].Parameters.StreamFormat = supportedFormats.Contains(VideoStreamFormats.manual)
            ? VideoStreamFormats.manual
            : supportedFormats.First();
    }
    else {
      secChannel.StreamsSettings[streamType].Parameters.StreamFormat = VideoStreamFormats._default;
    }
  }

  /// <summary>
  /// Each capability follows the same rule: an explicit true for an unsupported feature throws,
  /// while a missing or false value just forces the stored flag off.
  /// </summary>
  private void CheckIoAndSoundValues(SecChannel secChannel, RestConnectionSettings setings) {
    if (!this._configProvider.SoundIsSupported(secChannel.DevTypeId)) {
      if (setings.SoundReceivingEnabled is true)
        throw new RestParsingException("value of SoundReceivingEnabled is incorrect");

      secChannel.IsSoundOn = false;
    }

    if (!this._configProvider.OutputSoundIsSupported(secChannel.DevTypeId)) {
      if (setings.SoundTransmittingEnabled is true)
        throw new RestParsingException("value of SoundTransmittingEnabled is incorrect");

      secChannel.IsTransmitSoundOn = false;
    }

    if (!this._configProvider.IoIsSupported(secChannel.DevTypeId)) {
      if (setings.IoProcessingEnabled is true)
        throw new RestParsingException("value of IoProcessingEnabled is incorrect");

      secChannel.IsIOProcessingOn = false;
    }

    var volume = setings.SoundVolume;
    // The range is inclusive: 0 and 100 pass, and -1 or 101 throw. The volume was already written
    // to the channel before this check runs.
    if (volume.HasValue && (volume.Value < 0 || volume.Value > 100))
      throw new RestParsingException($"value of soundVolume ({volume}) should be from 0 to 100");
  }

  private void CheckPtzValues(SecChannel secChannel, RestConnectionSettings setings) {
    // An explicit PtzEnabled = true for a model without PTZ throws. Otherwise a stored IsPTZ is
    // switched off.
    if (!this._configProvider.PtzIsSupported(secChannel.DevTypeId)) {
      if (setings.PtzEnabled is true)
        throw new RestParsingException("value of PtzEnabled is incorrect");

      if (secChannel.IsPTZ)
        secChannel.IsPTZ = false;
    }
  }

  private void CheckNetworkPortsValues(SecChannel secChannel, RestConnectionSettings setings) {
    if (setings.ModelId != Guid.Empty) {
      // The result replaces whatever ModifyNetworPortsValues stored, so the final port map always
      // comes from the provider for this model.
      secChannel.ExternalNetworkPorts =
          this._configProvider.GetExternalNetworkPorts(
              secChannel.DevTypeId,
              new SecChannelPortSource(secChannel));
    }
  }

  private void CheckSecureConnectionValues(SecChannel secChannel, RestConnectionSettings settings) {
    // Follows the same pattern as PTZ: an explicit request for a secure connection on an
    // unsupporting model throws, and a stored true is cleared silently.
    if (!this._configProvider.IsSecureConnectionSupported(secChannel.DevTypeId)) {
      if (settings.IsSecureConnectionEnabled is true)
        throw new RestParsingException("value of IsSecureConnectionEnabled is incorrect");

      if (secChannel.IsSecureConnectionEnabled)
        secChannel.IsSecureConnectionEnabled = false;
    }
  }

  private void CheckMultiChannelServerValues(SecChannel secChannel, RestConnectionSettings setings) {
    // For models that are not video servers, an explicit MultiChannelServerEnabled = true throws,
    // and a stored true is cleared.
    if (!this._configProvider.DeviceIsVideoServer(secChannel.DevTypeId)) {
      if (setings.MultiChannelServerEnabled is true)
        throw new RestParsingException("value of MultiChannelServerEnabled is incorrect");

      if (secChannel.IsMultiChannelServer)
        secChannel.IsMultiChannelServer = false;
    }

    // Runs whether or not the channel is a multi-channel server. For a model whose channel
    // numbering starts at one, ChannelNum 0 or below is raised to 1, while 1 and above are kept.
    if (this._configProvider.IsServerStartChannelFromOne(secChannel.DevTypeId) && secChannel.ChannelNum < 1)
      secChannel.ChannelNum = 1;
  }

  /// <summary>
  /// Reads the merged channel state, not the request. A request that enables GPU decoding while the
  /// alternative decoder is already on in the stored channel fails, even if the request never
  /// mentions the alternative decoder.
  /// </summary>
  private void CheckDxvaAndAlternativeDecoder(SecChannel secChannel, RestConnectionSettings setings) {
    var isDxvaEnabled = secChannel.IsUseDXVA;
    var isAltDecoderEnabled = secChannel.IsUseAlternativeDecoder;

    if (isDxvaEnabled && isAltDecoderEnabled)
      throw new RestConfigurationBrokenException(
          $"{nameof(RestConnectionSettings.GpuClientVideoDecodingEnabled)} and " +
          $"{nameof(RestConnectionSettings.AlternativeVideoDecoderEnabled)} " +
          $"cant be enabled at the same time");
  }

  /// <summary>
  /// Counts roles across every entry in StreamsSettings, including disabled streams. Remote and
  /// AlarchiveRecording must each belong to exactly one stream, while LxServerRecording and
  /// SendingToDataProcessors need at least one. For example, Remote on both main and alt gives a
  /// count of 2 and throws, and Remote on no stream gives 0 and throws.
  /// </summary>
  private void CheckStreamsRoles(SecChannel secChannel, RestConnectionSettings settings) {
    int mainStreamsCount = secChannel.StreamsSettings.Count(x => x.Value.StreamRoles.Contains(CameraStreamRole.Remote));
    if (mainStreamsCount == 0 || mainStreamsCount > 1) {
      throw new RestConfigurationBrokenException($"One stream for the {CameraStreamRole.Remote} must be specified");
    }

    int alarchiveStreamsCount = secChannel.StreamsSettings.Count(x => x.Value.StreamRoles.Contains(CameraStreamRole.AlarchiveRecording));
    if (alarchiveStreamsCount == 0 || alarchiveStreamsCount > 1) {
      throw new RestConfigurationBrokenException($"One stream for the {CameraStreamRole.AlarchiveRecording} must be specified");
    }

    int lxServerStreamsCount = secChannel.StreamsSettings.Count(x => x.Value.StreamRoles.Contains(CameraStreamRole.LxServerRecording));
    if (lxServerStreamsCount == 0) {
      throw new RestConfigurationBrokenException($"At least one stream for the {CameraStreamRole.LxServerRecording} must be specified");
    }

    int sendToExercisingProcsCount = secChannel.StreamsSettings.Count(x => x.Value.StreamRoles.Contains(CameraStreamRole.SendingToDataProcessors));
    if (sendToExercisingProcsCount == 0) {
      throw new RestConfigurationBrokenException($"At least one stream for the {CameraStreamRole.SendingToDataProcessors} must be specified");
    }
  }
}
