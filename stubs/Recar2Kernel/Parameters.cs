// Stand-in for the plate-recognition kernel's parameters and configurations (see Frames.cs).
using System;
using Dalledor.AppServices;
using Dalledor.Primitives;

namespace Recar2.Algorithms
{
    /// <summary>Parameters of one algorithm, replaced as a whole.</summary>
    public sealed class ParametersConfiguration<T> : IParametersProvider<T> where T : class
    {
        private T _parameters;

        public ParametersConfiguration(T defaults)
        {
            _parameters = defaults;
        }

        public event EventHandler ParametersChanged;

        public T Parameters
        {
            get => _parameters;
            set
            {
                if (ReferenceEquals(value, _parameters))
                    return;
                _parameters = value ?? throw new ArgumentNullException(nameof(value));
                ParametersChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public sealed class CompositeConfiguration
    {
        public ParametersConfiguration<CompositeAlgorithmParameters> CompositeAlgorithmConfiguration { get; } =
            new ParametersConfiguration<CompositeAlgorithmParameters>(CompositeAlgorithmParameters.Defaults);

        public ParametersConfiguration<ConvenientAlgorithmParameters> ConvenientAlgorithmConfiguration { get; } =
            new ParametersConfiguration<ConvenientAlgorithmParameters>(ConvenientAlgorithmParameters.Defaults);

        public ParametersConfiguration<MotionDetectionAlgParameters> MotionDetectionPhaseConfiguration { get; } =
            new ParametersConfiguration<MotionDetectionAlgParameters>(MotionDetectionAlgParameters.Defaults);

        public ParametersConfiguration<PlateLocalizationAlgParameters> PlateLocalizationPhaseConfiguration { get; } =
            new ParametersConfiguration<PlateLocalizationAlgParameters>(PlateLocalizationAlgParameters.Defaults);

        public ParametersConfiguration<RecogStencilAlgParameters> PlateRecognitionPhaseConfiguration { get; } =
            new ParametersConfiguration<RecogStencilAlgParameters>(RecogStencilAlgParameters.Defaults);

        public ParametersConfiguration<DecisionAlgParameters> DecisionPhaseConfiguration { get; }

        public CompositeConfiguration(VideoChannelMode mode)
        {
            DecisionPhaseConfiguration = new ParametersConfiguration<DecisionAlgParameters>(DecisionAlgParameters.GetDefaults(mode));
        }
    }

    public sealed class CompositeAlgorithmParameters
    {
        public static CompositeAlgorithmParameters Defaults { get; } = new CompositeAlgorithmParameters(ProcessingStrategy.Lite);

        public CompositeAlgorithmParameters(ProcessingStrategy processingStrategy)
        {
            ProcessingStrategy = processingStrategy;
        }

        public ProcessingStrategy ProcessingStrategy { get; }
    }

    public enum PlateSizeMode
    {
        Relative,
        Absolute
    }

    public struct PlateSize
    {
        public PlateSize(PlateSizeMode mode, RectangleF position)
        {
            Mode = mode;
            Position = position;
        }

        public PlateSizeMode Mode { get; }

        public RectangleF Position { get; }
    }

    public sealed class ConvenientAlgorithmParameters
    {
        public static ConvenientAlgorithmParameters Defaults { get; } = new ConvenientAlgorithmParameters(1, false, AreaF.FromCrop(0.05f),
            new Size(120, 30), new PlateSize(PlateSizeMode.Relative, new RectangleF(PointF.Empty, new SizeF(0.1f, 0.03f))),
            new PlateSize(PlateSizeMode.Relative, new RectangleF(PointF.Empty, new SizeF(0.5f, 0.2f))));

        public ConvenientAlgorithmParameters(int matrixesCount, bool isProcessAllMatrixes, AreaF roi, Size convenientPlateSize,
            PlateSize realPlateSize1, PlateSize realPlateSize2)
        {
            MatrixesCount = matrixesCount;
            IsProcessAllMatrixes = isProcessAllMatrixes;
            Roi = roi;
            ConvenientPlateSize = convenientPlateSize;
            RealPlateSize1 = realPlateSize1;
            RealPlateSize2 = realPlateSize2;
        }

        public int MatrixesCount { get; }

        public bool IsProcessAllMatrixes { get; }

        public AreaF Roi { get; }

        public Size ConvenientPlateSize { get; }

        public PlateSize RealPlateSize1 { get; }

        public PlateSize RealPlateSize2 { get; }
    }

    public sealed class MotionDetectionAlgParameters
    {
        public static MotionDetectionAlgParameters Defaults { get; } = new MotionDetectionAlgParameters(0.01, 0.9);

        public MotionDetectionAlgParameters(double coefMinThreshold, double coefMaxThreshold)
        {
            CoefMinThreshold = coefMinThreshold;
            CoefMaxThreshold = coefMaxThreshold;
        }

        public double CoefMinThreshold { get; }

        public double CoefMaxThreshold { get; }
    }

    public sealed class PlateLocalizationAlgParameters
    {
        public static PlateLocalizationAlgParameters Defaults { get; } = new PlateLocalizationAlgParameters(20);

        public PlateLocalizationAlgParameters(int minContrast)
        {
            MinContrast = minContrast;
        }

        public int MinContrast { get; }
    }

    public sealed class RecogStencilAlgParameters
    {
        public static RecogStencilAlgParameters Defaults { get; } = new RecogStencilAlgParameters(ZoneSearchMethod.FirstGood, 16, 16);

        public RecogStencilAlgParameters(ZoneSearchMethod zoneSearchMethod, int localizationBrightStep, int recognitionBrightStep)
        {
            ZoneSearchMethod = zoneSearchMethod;
            LocalizationBrightStep = localizationBrightStep;
            RecognitionBrightStep = recognitionBrightStep;
        }

        public ZoneSearchMethod ZoneSearchMethod { get; }

        public int LocalizationBrightStep { get; }

        public int RecognitionBrightStep { get; }
    }

    public sealed class DecisionAlgParameters
    {
        public static DecisionAlgParameters GetDefaults(VideoChannelMode mode) =>
            new DecisionAlgParameters(true, 2, TimeSpan.FromSeconds(mode == VideoChannelMode.FastSpeed ? 1 : 3), mode == VideoChannelMode.FastSpeed ? 1 : 2,
                3, 0, 0.2, 0.5, TimeSpan.FromSeconds(5));

        public DecisionAlgParameters(bool makeUnrecogDecisionByMotion, int maxAllowedUnrecognizedChars, TimeSpan decisionTimeout,
            int minDecisionFrames, int minUnrecogDecisionFrames, int frameNumberFromDetectMotion, double maxProbDifference,
            double minDecisionThreshold, TimeSpan motionTimeout)
        {
            MakeUnrecogDecisionByMotion = makeUnrecogDecisionByMotion;
            MaxAllowedUnrecognizedChars = maxAllowedUnrecognizedChars;
            DecisionTimeout = decisionTimeout;
            MinDecisionFrames = minDecisionFrames;
            MinUnrecogDecisionFrames = minUnrecogDecisionFrames;
            FrameNumberFromDetectMotion = frameNumberFromDetectMotion;
            MaxProbDifference = maxProbDifference;
            MinDecisionThreshold = minDecisionThreshold;
            MotionTimeout = motionTimeout;
        }

        public bool MakeUnrecogDecisionByMotion { get; }

        public int MaxAllowedUnrecognizedChars { get; }

        public TimeSpan DecisionTimeout { get; }

        public int MinDecisionFrames { get; }

        public int MinUnrecogDecisionFrames { get; }

        public int FrameNumberFromDetectMotion { get; }

        public double MaxProbDifference { get; }

        public double MinDecisionThreshold { get; }

        public TimeSpan MotionTimeout { get; }
    }

    public sealed class ProcessUnitParameters
    {
        public static ProcessUnitParameters GetDefaults(VideoChannelMode mode) =>
            new ProcessUnitParameters(mode == VideoChannelMode.FastSpeed ? 50 : 25, MotionDetectMethod.VideoProcessing, false,
                TimeSpan.FromSeconds(10), 20, BlockByPrevDecisionMode.SamePlate, false, false, false);

        public ProcessUnitParameters(int frameQueueSize, MotionDetectMethod motionDetectMethod, bool isCopyImagesInMotionsFrames,
            TimeSpan decisionKeepTimeout, int frozenCounter, BlockByPrevDecisionMode blockByPrevDecisionMode, bool blockUp,
            bool blockDown, bool blockUndefined)
        {
            FrameQueueSize = frameQueueSize;
            MotionDetectMethod = motionDetectMethod;
            IsCopyImagesInMotionsFrames = isCopyImagesInMotionsFrames;
            DecisionKeepTimeout = decisionKeepTimeout;
            FrozenCounter = frozenCounter;
            BlockByPrevDecisionMode = blockByPrevDecisionMode;
            BlockUp = blockUp;
            BlockDown = blockDown;
            BlockUndefined = blockUndefined;
        }

        public int FrameQueueSize { get; }

        public MotionDetectMethod MotionDetectMethod { get; }

        public bool IsCopyImagesInMotionsFrames { get; }

        public TimeSpan DecisionKeepTimeout { get; }

        public int FrozenCounter { get; }

        public BlockByPrevDecisionMode BlockByPrevDecisionMode { get; }

        public bool BlockUp { get; }

        public bool BlockDown { get; }

        public bool BlockUndefined { get; }
    }

    /// <summary>A process unit's parameters and its composite algorithm's configuration.</summary>
    public sealed class ProcessUnitConfiguration
    {
        private ProcessUnitParameters _parameters;

        public ProcessUnitConfiguration(VideoChannelMode mode)
        {
            _parameters = ProcessUnitParameters.GetDefaults(mode);
            CompositeConfiguration = new CompositeConfiguration(mode);
        }

        public ProcessUnitParameters Parameters
        {
            get => _parameters;
            set => _parameters = value ?? throw new ArgumentNullException(nameof(value));
        }

        public CompositeConfiguration CompositeConfiguration { get; }
    }
}
