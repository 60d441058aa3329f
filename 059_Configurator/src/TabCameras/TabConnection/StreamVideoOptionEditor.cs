/*
 * Opens a modal dialog for editing the additional video options of one camera stream. A
 * StreamVideoOptions control is built from the channel's connection settings, the streams editor,
 * the stream type, a resolution list and the brand name. It then gets its profiles refreshed and
 * is bound to the stream's parameters. It is finally hosted in a fixed-size window centred on
 * screen. The resolution list comes from the device type's registered resolutions, or from every
 * VideoResolutions value when that device type has none.
 */
using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.IpDevices.Registration;
using Gardalor.RealTimeFrameProviding;
using Configurator.Common;
using GUISDK.Controls;
using Localization;

namespace Configurator.TabCameras.TabConnection
{
   internal class StreamVideoOptionEditor : IStreamVideoOptionEditor
   {
      private readonly ICameraStreamsSettingsEditor _cameraStreamsSettingsEditor;
      private readonly IChannelConnectionSettings _channelConnectionSettings;

      public StreamVideoOptionEditor(
         IChannelConnectionSettings channelConnectionSettings,
         ICameraStreamsSettingsEditor cameraStreamsSettingsEditor)
      {
         _channelConnectionSettings = channelConnectionSettings;
         _cameraStreamsSettingsEditor = cameraStreamsSettingsEditor;
      }

      public void ConfigureStreamVideoOptions(StreamTypes streamType, string brandName)
      {
         // Resolutions are gathered first because Initialize takes them as an argument.
         var resolutions = GetResolutionsList(_channelConnectionSettings);
         var streamVideoOptions = new StreamVideoOptions();
         streamVideoOptions.Initialize(
                                       _channelConnectionSettings,
                                       _cameraStreamsSettingsEditor,
                                       streamType,
                                       resolutions,
                                       brandName);
         streamVideoOptions.UpdateProfiles();

         // The stream type must already have an entry in CameraStreamSettings, since its
         // parameters feed the bindings below.
         var streamSettings = _cameraStreamsSettingsEditor.CameraStreamSettings[streamType];
         var subStreamParameters = streamSettings.Parameters;
         var streamFormat = streamSettings.Parameters.StreamFormat;
         // Registration info is looked up by device type and then by stream format only for
         // formats other than mi0; for mi0 the bindings receive null instead.
         if (streamFormat != VideoStreamFormats.mi0)
         {
            var regInfo =
               IpDeviceManager.GetInstance().RtfrReferences[_channelConnectionSettings.ChannelGeneralSettings.DevTypeId][
                  streamFormat];
            streamVideoOptions.UpdateBindings(regInfo, subStreamParameters);
         }
         else
         {
            streamVideoOptions.UpdateBindings(null, subStreamParameters);
         }

         var mcStyledWindow1 = new McStyledWindow
         {
            Title = Strings.Configurator.ChannelSettingsEditor.VideoStreamAddionalOptions,
            WindowStartupLocation = global::System.Windows.WindowStartupLocation.CenterScreen,
            SizeToContent = global::System.Windows.SizeToContent.WidthAndHeight,
            ResizeMode = global::System.Windows.ResizeMode.NoResize,
            Content = streamVideoOptions
         };
         // A failure while finding the active window is swallowed, so the dialog still opens, just
         // without an owner.
         try
         {
            var window = GUIcommon.FindActiveWindow();
            mcStyledWindow1.Owner = window;
         }
         catch (Exception)
         {
         }
         // Blocks until the user closes the window.
         mcStyledWindow1.ShowDialog();
      }

      private static List<Resolution> GetResolutionsList(IChannelConnectionSettings channelConnectionSettings)
      {
         List<Resolution> resolutions;
         if (IpDeviceManager.GetInstance().DeviceResolutions.TryGetValue(
                                                                         channelConnectionSettings
                                                                            .ChannelGeneralSettings
                                                                            .DevTypeId,
                                                                         out List<Resolution>
                                                                            deviceResolutions))
         {
            // Copies the registered list, so changes to the returned list leave the device
            // manager's entry untouched.
            resolutions = new List<Resolution>(deviceResolutions);
         }
         else
         {
            resolutions = new List<Resolution>();
            // Fallback when the device type has no registered resolutions: each enum value is
            // converted by its name, in enum declaration order.
            foreach (var enumValue in typeof(VideoResolutions).GetEnumValues())
            {
               var resolution = XBase.ResAsResolution(enumValue.ToString());
               resolutions.Add(resolution);
            }
         }

         return resolutions;
      }
   }
}
