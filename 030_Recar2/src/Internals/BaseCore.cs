using System;
using System.Windows.Forms;
using Dalledor.Diagnostics.Logs;
using Recar2.Core;
using Recar2.UI;

namespace Recar2.Internals
{
    /// <summary>
    /// What the image and video cores share: the kernel made from the initialization parameters under
    /// the SDK's trial protection, its settings, and the limits the trial puts on image processing.
    /// </summary>
    public abstract class BaseCore : IDisposable
    {
        private static readonly ILog Log = LogManager.GetLog(typeof(BaseCore));

        internal readonly Kernel _kernel;

        protected BaseCore(BaseCoreInitializationParameters parameters)
        {
            Verify.Argument.IsNotNull(parameters, nameof(parameters));
            InitializationParameters = parameters;
            var kernelParameters = new KernelInitializationParameters();
            parameters.SaveTo(kernelParameters);
            kernelParameters.ProtectionActivateController = new ProtectionActivateController(OnTrial);
            _kernel = new Kernel(kernelParameters) { VideoFormFactory = channel => new VideoChannelForm(channel) };
            Settings = new Settings(_kernel);
        }

        protected BaseCoreInitializationParameters InitializationParameters { get; }

        public Settings Settings { get; }

        /// <summary>The channels of the kernel.</summary>
        public System.Collections.Generic.IReadOnlyList<IVideoChannel> Channels => _kernel.VideoChannels;

        /// <summary>The trial's state as the protection last reported it (null before it was asked).</summary>
        public TrialState? TrialState { get; private set; }

        /// <summary>At most this many images within TimeInterval (0: no limit).</summary>
        protected internal int ImageCountLimit { get; private set; }

        protected internal TimeSpan TimeInterval { get; private set; } = TimeSpan.FromMinutes(1);

        /// <summary>The least time from one image's start to the next on a channel, in milliseconds.</summary>
        protected internal long ImageProcessMinDuration { get; private set; }

        public virtual void Initialize()
        {
            _kernel.Initialize();
        }

        /// <summary>The SDK's log window.</summary>
        public Form CreateLogForm() => new LogForm();

        protected virtual void Disposing()
        {
        }

        public void Dispose()
        {
            Disposing();
            _kernel.Dispose();
        }

        /// <summary>
        /// The protection's report: no activation is offered from here; a running trial limits the
        /// images to 100 an hour, one a second on each channel.
        /// </summary>
        private bool OnTrial(TrialState state, TimeSpan limitTime)
        {
            TrialState = state;
            switch (state)
            {
                case Recar2.TrialState.Activated:
                    ImageCountLimit = 100;
                    TimeInterval = TimeSpan.FromHours(1);
                    ImageProcessMinDuration = 1000;
                    break;
                case Recar2.TrialState.Expired:
                    Log.Warn("The licence has expired or is absent.");
                    break;
            }
            return false;
        }
    }
}
