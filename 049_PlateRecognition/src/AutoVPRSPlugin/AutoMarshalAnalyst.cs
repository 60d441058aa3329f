using System;
using System.Runtime.InteropServices;
using Dalledor.Imaging;
using Dalledor.Video;
using Gardalor;
using Gardalor.Analysis;
using PlateRecognition.Common;
using PlateRecognition.Common.Settings.AutoMarshal;
using Recar2;

namespace AutoVPRSPlugin
{
    /// <summary>
    /// The second engine's analyst (the client's AutoMarshalClient): the channel's frames go to the
    /// plate engine SDK (Recar2's video core, one channel named "cam_" and the channel's id, as in the
    /// engine's settings file), which reads plates only behind its own licence. Each plate it reads
    /// becomes a PlateRecognizedEvent; a vehicle whose plate could not be read does only when the
    /// channel's settings ask for unrecognized decisions.
    /// </summary>
    [Guid("5E779E1C-6AC9-4561-A004-1F4B11760B31")]
    [PluginGUILocalizedName("AutoVPRSPlugin.AutomarshalFullPluginName")]
    [PluginHasSettings]
    public class AutoMarshalAnalyst : PlateAnalyst
    {
        private readonly AnalystFrameSource _frames = new AnalystFrameSource();
        private VideoCore _core;

        protected override string EngineName => "AutoMarshal";

        public override void Initialize(Guid channelId, IPluginAnalystToolSet analystToolSet, PluginEnvironment pluginEnv)
        {
            base.Initialize(channelId, analystToolSet, pluginEnv);
            _core = new VideoCore(new VideoCoreInitializationParameters { VideoProcessChannelCount = 1, VideoOnlyViewChannelCount = 0, LookupVideoSources = false });
            _core.Initialize();
            _core.Channels[0].ChannelName = "cam_" + channelId;
            _core.Channels[0].VideoSource = _frames;
            _core.NumberRecognized += OnNumberRecognized;
            try
            {
                _core.Start();
            }
            catch (UnauthorizedAccessException e)
            {
                PlateRecognitionCommon.Logger.LogError("The plate engine reads no plates on channel " + channelId + ": " + e.Message);
            }
        }

        /// <summary>The frame (BGR, 24 bits a pixel) goes to the engine's channel, which reads it as grey levels.</summary>
        public override void ProcessFrame(ImageData image, MotionMap motionMap, BackgroundImage background)
        {
            if (_frames.State != VideoSourceState.Running)
            {
                return;
            }

            var color = new ColorMatrix();
            color.Resize(image.Width, image.Height);
            for (int y = 0; y < image.Height; y++)
            {
                Buffer.BlockCopy(image.Data, y * image.Stride, color.Data, y * image.Width * 3, image.Width * 3);
            }
            _frames.Push(color, image.Timestamp);
        }

        public override void Dispose()
        {
            _core?.Dispose();
            _frames.Dispose();
        }

        /// <summary>
        /// The settings dialog's module info (asked of an analyst that was never initialised): the engine's
        /// state, found by starting an engine without channels (its licence refused: no licence file or key),
        /// its version, its mode (the analysts run its slow-speed channels, not the road mode) and the
        /// engine's settings file that the server keeps. No channel defaults: the dialog reads none.
        /// </summary>
        public override object GetAdditionalInfo()
        {
            var parameters = new CommonCoreParameters("Recar2 " + typeof(VideoCore).Assembly.GetName().Version, false, EngineState());
            return new ServerCoreSettings(parameters, null, KeptSettingsFileLines());
        }

        private static ModuleState EngineState()
        {
            try
            {
                using (var core = new VideoCore(new VideoCoreInitializationParameters { VideoProcessChannelCount = 0, VideoOnlyViewChannelCount = 0, LookupVideoSources = false }))
                {
                    core.Initialize();
                    core.Start();
                    core.Stop();
                }
                return ModuleState.Ready;
            }
            catch (UnauthorizedAccessException)
            {
                return ModuleState.LicenseFileOrUsbKeyNotFound;
            }
            catch (Exception e)
            {
                PlateRecognitionCommon.Logger.LogException(e, "The plate engine could not be started");
                return ModuleState.Error;
            }
        }

        protected override ChannelSettings DefaultChannelSettings()
        {
            return AutoMarshalChannelSettings.GetDefaultSettings();
        }

        /// <summary>The engine's decision (its NumberRecognized); a plate's place is given as fractions of its frame.</summary>
        internal void OnNumberRecognized(object sender, NumberRecognizedEventArgs e)
        {
            ExtPlateNumber number = e.Number;
            if (number.IsUndefined && (ChannelSettings as AutoMarshalChannelSettings)?.MakeUnrecogDecisionByMotion != true)
            {
                return;
            }

            var plateEvent = new PlateRecognizedEvent
            {
                IsUnrecognizedPlateEvent = number.IsUndefined,
                PlateText = number.IsUndefined ? string.Empty : number.Text,
                Reliability = number.Reliability
            };
            IImageMatrix frame = e.Matrix;
            if (frame != null)
            {
                plateEvent.EventTime = number.BestFrameTimeStamp;
            }
            if (!number.IsUndefined && frame != null && frame.Width > 0 && frame.Height > 0)
            {
                plateEvent.L = (double)number.Zone.Left / frame.Width;
                plateEvent.T = (double)number.Zone.Top / frame.Height;
                plateEvent.R = (double)number.Zone.Right / frame.Width;
                plateEvent.B = (double)number.Zone.Bottom / frame.Height;
            }
            RaisePlateRecognized(plateEvent);
        }
    }
}
