using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Dalledor.Diagnostics.Logs;
using Dalledor.Setup;
using Dalledor.Video;
using Recar2.Algorithms;
using Recar2.Core.UI;
using Recar2.Protection;
using Matrix = Recar2.Algorithms.Primitives.Matrix;

namespace Recar2.Core
{
    /// <summary>
    /// The SDK's kernel: its channels (image channels, video channels and view-only channels, numbered
    /// in that order), the plate models, the decision helper with the known plates, the video source
    /// manager. Recognition (ProcessImage, Start) runs only once the protection has accepted the licence.
    /// </summary>
    internal sealed class Kernel : IDisposable
    {
        private static readonly ILog Log = LogManager.GetLog(typeof(Kernel));
        private readonly KernelInitializationParameters _parameters;
        private readonly VideoChannel[] _channels;
        private bool? _isLicensed;

        public Kernel(KernelInitializationParameters parameters)
        {
            Verify.Argument.IsNotNull(parameters, nameof(parameters));
            _parameters = parameters;
            var modelProvider = new ModelProvider();
            ModelsSettings = new ModelsSettings(modelProvider);
            var knownPlates = parameters.KnownPlatesListProvider == null
                ? null
                : new KnownPlatesAlgorithmFactory(new KnownPlatesAlgorithmConfiguration(), parameters.KnownPlatesListProvider).CreateAlgorithm();
            DecisionHelper = new DecisionHelper(knownPlates);
            VideoManager = new VideoSourceManager();
            var mode = parameters.IsTablet ? VideoChannelMode.Tablet : VideoChannelMode.SlowSpeed;
            var flags = parameters.DenormalizeToCyrillic ? ProcessRfmUnitFlags.DenormalizeToCyrillic : ProcessRfmUnitFlags.None;
            var intends = Enumerable.Repeat(ChannelIntend.Image, parameters.ImageProcessChannelCount)
                .Concat(Enumerable.Repeat(ChannelIntend.Video, parameters.VideoProcessChannelCount))
                .Concat(Enumerable.Repeat(ChannelIntend.Custom, parameters.VideoOnlyViewChannelCount));
            _channels = intends.Select((intend, id) => new VideoChannel(id, intend, mode, DecisionHelper, modelProvider, flags)).ToArray();
            foreach (var channel in _channels)
            {
                channel.NumberRecognized += (s, e) => NumberRecognized?.Invoke(this, e);
                if (channel.ProcessUnit != null)
                    channel.ProcessUnit.MotionDetected += (s, e) => MotionDetected?.Invoke(this, e);
            }
        }

        public ModelsSettings ModelsSettings { get; }

        public DecisionHelper DecisionHelper { get; }

        public VideoSourceManager VideoManager { get; }

        public IReadOnlyList<VideoChannel> VideoChannels => _channels;

        /// <summary>Makes the window of a channel's video (the SDK sets its own).</summary>
        public Func<IVideoChannel, Form> VideoFormFactory { get; set; }

        public event EventHandler<MotionDetectedEventArgs> MotionDetected;

        public event EventHandler<RecognizedEventArgs> NumberRecognized;

        public bool ChannelExists(int channelNum) => _channels.Any(c => c.Id == channelNum);

        public void Initialize()
        {
            foreach (var channel in _channels)
                if (channel.ProcessUnit != null && !channel.ProcessUnit.IsInitialized)
                    channel.ProcessUnit.Initialize();
        }

        public IEnumerable<Decision> ProcessImage(Matrix matrix, int channelNum, CancellationToken cancellationToken)
        {
            EnsureLicensed();
            return ImageChannel(channelNum).ProcessUnit.ProcessImage(matrix, cancellationToken);
        }

        public IEnumerable<PlateVariant> ProcessImageByVariants(Matrix matrix, int channelNum, CancellationToken cancellationToken)
        {
            EnsureLicensed();
            return ImageChannel(channelNum).ProcessUnit.ProcessImageByVariants(matrix, cancellationToken);
        }

        public void Start()
        {
            EnsureLicensed();
            foreach (var channel in _channels.Where(c => c.Intended != ChannelIntend.Image))
                channel.Start();
        }

        public void Stop()
        {
            foreach (var channel in _channels)
                channel.Stop();
        }

        public IReadOnlyCollection<ISetupControl> GetSetupControls(KernelUIConfiguration configuration, HelpProvider helpProvider)
        {
            return _channels.Select(c => c.CreateSetupControl()).Where(c => c != null).ToArray();
        }

        public Form CreateMultiVideoForm(KernelUIConfiguration configuration, int channelNum)
        {
            var channel = _channels.Single(c => c.Id == channelNum);
            return VideoFormFactory?.Invoke(channel) ?? throw new InvalidOperationException("No video window is set.");
        }

        public void Dispose()
        {
            foreach (var channel in _channels)
                channel.Dispose();
        }

        private VideoChannel ImageChannel(int channelNum)
        {
            var channel = _channels.FirstOrDefault(c => c.Id == channelNum && c.Intended == ChannelIntend.Image);
            Verify.Argument.IsTrue(channel != null, nameof(channelNum), "No image channel of this number.");
            return channel;
        }

        /// <summary>Asks the protection once; a refused licence stops every recognition.</summary>
        private void EnsureLicensed()
        {
            if (_isLicensed == null)
            {
                var service = _parameters.ProtectionService ?? new ProtectionService();
                _isLicensed = service.Check(_parameters.ProtectionActivateController);
                Log.Info(_isLicensed.Value ? "Licence accepted." : "Licence refused.");
            }
            if (!_isLicensed.Value)
                throw new UnauthorizedAccessException("The licence was refused: recognition runs only with a licence.");
        }
    }
}
