using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dalledor.Algorithms;
using Dalledor.Diagnostics.Logs;
using Dalledor.Imaging;
using Dalledor.Setup;
using Dalledor.Setup.Settings;
using Dalledor.Video;
using Recar2.Algorithms;
using Recar2.Algorithms.UI;
using Recar2.ProcessUnit;
using PrimitiveMatrix = Recar2.Algorithms.Primitives.Matrix;

namespace Recar2.Core
{
    /// <summary>
    /// A channel of the kernel: the frames of its video source go to its process unit (queued) and
    /// to its features; its decisions come out as NumberRecognized. A custom channel only shows video.
    /// </summary>
    internal sealed class VideoChannel : IVideoChannel, IVideoChannelContext, IDisposable
    {
        private readonly List<object> _features = new List<object>();
        private IVideoSource _videoSource;
        private string _channelName;

        public VideoChannel(int id, ChannelIntend intended, VideoChannelMode mode, DecisionHelper decisionHelper, IModelProvider modelProvider,
            ProcessRfmUnitFlags flags)
        {
            Id = id;
            Intended = intended;
            Mode = mode;
            _channelName = $"Channel {id}";
            Log = LogManager.GetLog($"Recar2.VideoChannel{id}");
            if (intended != ChannelIntend.Custom)
            {
                ProcessUnit = new ProcessUnit(new ProcessUnitInitParameters(this)
                {
                    DecisionHelper = decisionHelper,
                    ModelProvider = modelProvider,
                    Configuration = new ProcessUnitConfiguration(mode),
                    Flags = flags
                });
                ProcessUnit.NumberRecognized += (s, e) => NumberRecognized?.Invoke(this, new RecognizedEventArgs(this, e.Decision));
            }
            if (intended != ChannelIntend.Image)
                _features.Add(new ReconnectionFeature(this));
        }

        public int Id { get; }

        public ChannelIntend Intended { get; }

        public VideoChannelMode Mode { get; }

        public ILog Log { get; }

        public bool IsColorImageEnabled { get; set; }

        /// <summary>Null for a custom channel.</summary>
        public ProcessUnit ProcessUnit { get; }

        public IEnumerable<IVideoProcessAlgorithm> VideoProcessAlgorithms => Enumerable.Empty<IVideoProcessAlgorithm>();

        public string ChannelName
        {
            get => _channelName;
            set
            {
                if (_channelName == value)
                    return;
                _channelName = value;
                ChannelNameChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler ChannelNameChanged;

        public event EventHandler<ChannelMatrixUpdatedEventArgs> MatrixUpdated;

        public event EventHandler<RecognizedEventArgs> NumberRecognized;

        public event EventHandler VideoChannelStarted;

        public event EventHandler VideoChannelStopped;

        int IVideoChannelContext.VideoChannelId => Id;

        public bool IsWorking { get; private set; }

        public string StateText => ProcessUnit?.BestAverageStateAsString ?? string.Empty;

        public IVideoSource VideoSource
        {
            get => _videoSource;
            set
            {
                if (_videoSource != null)
                    _videoSource.FrameReceived -= OnFrameReceived;
                _videoSource = value;
                if (_videoSource != null)
                    _videoSource.FrameReceived += OnFrameReceived;
            }
        }

        public void Start()
        {
            if (IsWorking)
                return;
            if (ProcessUnit != null && !ProcessUnit.IsStarted)
                ProcessUnit.Start();
            IsWorking = true;
            if (_videoSource != null)
            {
                if (_videoSource.State == VideoSourceState.Ready)
                    _videoSource.Open();
                _videoSource.Start();
            }
            VideoChannelStarted?.Invoke(this, EventArgs.Empty);
        }

        public void Stop()
        {
            if (!IsWorking)
                return;
            IsWorking = false;
            _videoSource?.Stop();
            ProcessUnit?.Stop();
            VideoChannelStopped?.Invoke(this, EventArgs.Empty);
        }

        private void OnFrameReceived(object sender, VideoFrameEventArgs e)
        {
            var color = e.Matrix as ColorMatrix;
            var grey = e.Matrix as Matrix;
            if (grey == null && color != null)
            {
                grey = new Matrix(color.Width, color.Height);
                color.CopyTo(grey, new System.Drawing.Rectangle(0, 0, color.Width, color.Height), 0, 0);
            }
            MatrixUpdated?.Invoke(this, new ChannelMatrixUpdatedEventArgs(e.TimeStamp, this, color, grey));
            foreach (var feature in _features.OfType<IVideoChannelPostProcessFeature>())
                feature.OnMatrixUpdated(e);
            if (ProcessUnit != null && ProcessUnit.IsStarted && grey != null)
            {
                var metadata = IsColorImageEnabled && color != null ? new FrameMetadata { ColorMatrix = color } : null;
                ((IFrameLimited)ProcessUnit).ProcessVideoFrame(new PrimitiveMatrix(grey.Width, grey.Height, (byte[])grey.Data.Clone()), e.TimeStamp, metadata);
            }
        }

        /// <summary>The process unit's settings as a setup page; OK gives them to the process unit.</summary>
        public ISetupControl CreateSetupControl()
        {
            if (ProcessUnit == null)
                return null;
            var settings = new ProcessUnitSettings(Mode);
            settings.Fetch(ProcessUnit.Configuration.Parameters);
            return new SettingsSetupControl(ChannelName, settings.Settings, () => ProcessUnit.Configuration.Parameters = settings.GetSnapshot());
        }

        public DialogResult ShowAlgsSetupForm(IWin32Window owner)
        {
            var control = CreateSetupControl();
            if (control == null)
                return DialogResult.Cancel;
            using (var form = new SetupForm(new[] { control }))
                return form.ShowDialog(owner);
        }

        /// <summary>The part of the frame the kernel looks in, as margins cut off each edge (0 to 0.5 of the frame).</summary>
        public void SetupTransformation(IWin32Window owner)
        {
            if (ProcessUnit == null)
                return;
            var configuration = ProcessUnit.Configuration.CompositeConfiguration.ConvenientAlgorithmConfiguration;
            var crop = configuration.Parameters.Roi.ToCropping();
            var margins = new[] { ("Left", crop.Left), ("Top", crop.Top), ("Right", crop.Right), ("Bottom", crop.Bottom) }
                .Select(m => new FloatSetting(new IntervalSettingMetadata<float> { Name = m.Item1, MinimumValue = 0, MaximumValue = 0.5f, Step = 0.01f, DefaultValue = m.Item2 }))
                .ToArray();
            var control = new SettingsSetupControl("Zone", margins, () =>
            {
                var p = configuration.Parameters;
                var roi = new CroppingF(margins[0].Value, margins[1].Value, margins[2].Value, margins[3].Value).ToArea();
                configuration.Parameters = new ConvenientAlgorithmParameters(p.MatrixesCount, p.IsProcessAllMatrixes, roi, p.ConvenientPlateSize, p.RealPlateSize1, p.RealPlateSize2);
            });
            using (var form = new SetupForm(new[] { control }))
                form.ShowDialog(owner);
        }

        public void Dispose()
        {
            Stop();
            VideoSource = null;
            foreach (var feature in _features.OfType<IDisposable>())
                feature.Dispose();
            if (ProcessUnit != null)
            {
                if (ProcessUnit.IsInitialized)
                    ProcessUnit.Deinit();
                ProcessUnit.Dispose();
            }
        }

        public override string ToString() => ChannelName;
    }
}
