/*
 * Supplies the real-time viewer's start-up parameters for the motion detection and PTZ test. It
 * asks for the analytics stream and takes the stream type, channel name, description, proxy flag
 * and PTZ data from a SecChannel assigned through SetSecChannel. Until that call, a default
 * SecChannel answers these queries.
 */
using System.Collections.Generic;
using Gardalor;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.GUI;
using Gardalor.ServerSide;
using Gardalor.Tour;
using TimeZoneConverter;

namespace Configurator.TabCameras.TabMotionDetection
{
  internal class MdTestRtViewerInitParams : RtViewerInitParams
  {
    public MdTestRtViewerInitParams(ITimeZoneSettingsProvider timeZoneSettingsProvider) 
      :  base(timeZoneSettingsProvider) 
    {
      // Dependency injection runs once, in the constructor, before any channel is assigned.
      VideoViewerInitParamsDependencyInjector.Instance.InjectDependencies(this);
    }

    /// <summary>
    /// Replaced wholesale by SetSecChannel, and every channel-derived property reads it on each
    /// access.
    /// </summary>
    private SecChannel  _chDef  = new SecChannel();

    public void SetSecChannel(SecChannel chDef)
    {
      _chDef = chDef;
    }

    public override PreferableStreamTypes PreferableStreamType => PreferableStreamTypes.Analytics;
    public override StreamTypes RequiredStreamType => _chDef.AnalyseStreamType;
    /// <summary>
    /// A new title object is built on each read: channel name only, with a caption font size of 9.
    /// </summary>
    public override IViewerTitleParameters ViewerTitleParameters
    {
      get
      {
        ViewerTitleParameters titleParameters = new ViewerTitleParameters { CaptionParameters = new CaptionParameters { CaptionFontSize = 9 } };
        titleParameters.SetInfoType(ViewerTitleInfoType.ChannelName);
        return titleParameters;
      }
    }
    public override bool IsRealTimeDisabled => false;
    public override bool IsPreviewImagesEnabled => false;
    public override SecChannel  SecChannel => _chDef;
    /// <summary>
    /// Falls back to an empty list when the channel is null, and IsPtzEnabled then reports false.
    /// </summary>
    public override List<PtzTour> PtzTourList => _chDef != null ? _chDef.PTZTours : new List<PtzTour>();
    public override bool IsPtzEnabled => _chDef != null && _chDef.IsPTZ;
    public override string ChannelName => _chDef.Name;
    public override string ChannelDescription => _chDef.Description;
    public override bool IsProxyEnabled => _chDef.IsProxyEnabled;
  }
}
