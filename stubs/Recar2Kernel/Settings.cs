// Stand-in for the plate-recognition kernel's algorithm settings (see Frames.cs).
using System;
using Dalledor.Setup.Settings;

namespace Recar2.Algorithms
{
    internal static class Make
    {
        public static IntervalSetting<T> Interval<T>(string name, T minimum, T maximum, T step, T defaultValue) where T : IComparable<T> =>
            new IntervalSetting<T>(new IntervalSettingMetadata<T> { Name = name, MinimumValue = minimum, MaximumValue = maximum, Step = step, DefaultValue = defaultValue });

        public static EnumSetting<T> Enum<T>(string name, T defaultValue) =>
            new EnumSetting<T>(new RestrictedSettingMetadata<T> { Name = name, DefaultValue = defaultValue });

        public static BooleanSetting Flag(string name, bool defaultValue) =>
            new BooleanSetting(new RestrictedSettingMetadata<bool> { Name = name, DefaultValue = defaultValue });
    }

    public sealed class ProcessUnitSettings : AlgorithmSettingsBase<ProcessUnitParameters>
    {
        private readonly ProcessUnitParameters _defaults;

        public ProcessUnitSettings(VideoChannelMode mode)
        {
            _defaults = ProcessUnitParameters.GetDefaults(mode);
            Settings = new IGeneralSetting[]
            {
                FrameQueueSize = Make.Interval("FrameQueueSize", 1, 200, 1, _defaults.FrameQueueSize),
                MotionDetectMethod = Make.Enum("MotionDetectMethod", _defaults.MotionDetectMethod),
                DecisionKeepTimeout = Make.Interval("DecisionKeepTimeout", TimeSpan.Zero, TimeSpan.FromMinutes(10), TimeSpan.FromSeconds(1), _defaults.DecisionKeepTimeout),
                BlockByPrevDecisionMode = Make.Enum("BlockByPrevDecisionMode", _defaults.BlockByPrevDecisionMode),
                BlockUp = Make.Flag("BlockUp", _defaults.BlockUp),
                BlockDown = Make.Flag("BlockDown", _defaults.BlockDown),
                BlockUndefined = Make.Flag("BlockUndefined", _defaults.BlockUndefined),
            };
        }

        public IIntervalSetting<int> FrameQueueSize { get; }

        public IRestrictedSetting<MotionDetectMethod> MotionDetectMethod { get; }

        public IIntervalSetting<TimeSpan> DecisionKeepTimeout { get; }

        public IRestrictedSetting<BlockByPrevDecisionMode> BlockByPrevDecisionMode { get; }

        public IRestrictedSetting<bool> BlockUp { get; }

        public IRestrictedSetting<bool> BlockDown { get; }

        public IRestrictedSetting<bool> BlockUndefined { get; }

        public override void Fetch(ProcessUnitParameters parameters)
        {
            FrameQueueSize.Value = parameters.FrameQueueSize;
            MotionDetectMethod.Value = parameters.MotionDetectMethod;
            DecisionKeepTimeout.Value = parameters.DecisionKeepTimeout;
            BlockByPrevDecisionMode.Value = parameters.BlockByPrevDecisionMode;
            BlockUp.Value = parameters.BlockUp;
            BlockDown.Value = parameters.BlockDown;
            BlockUndefined.Value = parameters.BlockUndefined;
        }

        public override ProcessUnitParameters GetSnapshot() =>
            new ProcessUnitParameters(FrameQueueSize.Value, MotionDetectMethod.Value, _defaults.IsCopyImagesInMotionsFrames, DecisionKeepTimeout.Value,
                _defaults.FrozenCounter, BlockByPrevDecisionMode.Value, BlockUp.Value, BlockDown.Value, BlockUndefined.Value);
    }

    public sealed class CompositeAlgorithmSettings : AlgorithmSettingsBase<CompositeAlgorithmParameters>
    {
        public CompositeAlgorithmSettings()
        {
            Settings = new IGeneralSetting[] { LocalizationStrategy = Make.Enum("LocalizationStrategy", CompositeAlgorithmParameters.Defaults.ProcessingStrategy.Localization) };
        }

        public IRestrictedSetting<LocalizationStrategy> LocalizationStrategy { get; }

        public override void Fetch(CompositeAlgorithmParameters parameters) => LocalizationStrategy.Value = parameters.ProcessingStrategy.Localization;

        public override CompositeAlgorithmParameters GetSnapshot() =>
            new CompositeAlgorithmParameters(new ProcessingStrategy { Localization = LocalizationStrategy.Value });
    }

    public sealed class MotionDetectionAlgSettings : AlgorithmSettingsBase<MotionDetectionAlgParameters>
    {
        public MotionDetectionAlgSettings()
        {
            Settings = new IGeneralSetting[]
            {
                CoefMinThreshold = Make.Interval("CoefMinThreshold", 0.0, 1.0, 0.01, MotionDetectionAlgParameters.Defaults.CoefMinThreshold),
                CoefMaxThreshold = Make.Interval("CoefMaxThreshold", 0.0, 1.0, 0.01, MotionDetectionAlgParameters.Defaults.CoefMaxThreshold),
            };
        }

        public IIntervalSetting<double> CoefMinThreshold { get; }

        public IIntervalSetting<double> CoefMaxThreshold { get; }

        public override void Fetch(MotionDetectionAlgParameters parameters)
        {
            CoefMinThreshold.Value = parameters.CoefMinThreshold;
            CoefMaxThreshold.Value = parameters.CoefMaxThreshold;
        }

        public override MotionDetectionAlgParameters GetSnapshot() => new MotionDetectionAlgParameters(CoefMinThreshold.Value, CoefMaxThreshold.Value);
    }

    public sealed class PlateLocalizationAlgSettings : AlgorithmSettingsBase<PlateLocalizationAlgParameters>
    {
        public PlateLocalizationAlgSettings()
        {
            Settings = new IGeneralSetting[] { MinContrast = Make.Interval("MinContrast", 0, 255, 1, PlateLocalizationAlgParameters.Defaults.MinContrast) };
        }

        public IIntervalSetting<int> MinContrast { get; }

        public override void Fetch(PlateLocalizationAlgParameters parameters) => MinContrast.Value = parameters.MinContrast;

        public override PlateLocalizationAlgParameters GetSnapshot() => new PlateLocalizationAlgParameters(MinContrast.Value);
    }

    public sealed class RecogStencilAlgSettings : AlgorithmSettingsBase<RecogStencilAlgParameters>
    {
        public RecogStencilAlgSettings()
        {
            var defaults = RecogStencilAlgParameters.Defaults;
            Settings = new IGeneralSetting[]
            {
                ZoneSearchMethod = Make.Enum("ZoneSearchMethod", defaults.ZoneSearchMethod),
                LocalizationBrightStep = Make.Interval("LocalizationBrightStep", 1, 64, 1, defaults.LocalizationBrightStep),
                RecognitionBrightStep = Make.Interval("RecognitionBrightStep", 1, 64, 1, defaults.RecognitionBrightStep),
            };
        }

        public IRestrictedSetting<ZoneSearchMethod> ZoneSearchMethod { get; }

        public IIntervalSetting<int> LocalizationBrightStep { get; }

        public IIntervalSetting<int> RecognitionBrightStep { get; }

        public override void Fetch(RecogStencilAlgParameters parameters)
        {
            ZoneSearchMethod.Value = parameters.ZoneSearchMethod;
            LocalizationBrightStep.Value = parameters.LocalizationBrightStep;
            RecognitionBrightStep.Value = parameters.RecognitionBrightStep;
        }

        public override RecogStencilAlgParameters GetSnapshot() =>
            new RecogStencilAlgParameters(ZoneSearchMethod.Value, LocalizationBrightStep.Value, RecognitionBrightStep.Value);
    }

    public sealed class DecisionAlgSettings : AlgorithmSettingsBase<DecisionAlgParameters>
    {
        public DecisionAlgSettings(DecisionAlgParameters defaults)
        {
            Settings = new IGeneralSetting[]
            {
                MakeUnrecogDecisionByMotion = Make.Flag("MakeUnrecogDecisionByMotion", defaults.MakeUnrecogDecisionByMotion),
                MaxAllowedUnrecognizedChars = Make.Interval("MaxAllowedUnrecognizedChars", 0, 10, 1, defaults.MaxAllowedUnrecognizedChars),
                DecisionTimeout = Make.Interval("DecisionTimeout", TimeSpan.Zero, TimeSpan.FromMinutes(1), TimeSpan.FromMilliseconds(100), defaults.DecisionTimeout),
                MinDecisionFrames = Make.Interval("MinDecisionFrames", 1, 100, 1, defaults.MinDecisionFrames),
                MinUnrecogDecisionFrames = Make.Interval("MinUnrecogDecisionFrames", 1, 100, 1, defaults.MinUnrecogDecisionFrames),
                FrameNumberFromDetectMotion = Make.Interval("FrameNumberFromDetectMotion", 0, 100, 1, defaults.FrameNumberFromDetectMotion),
                MaxProbDifference = Make.Interval("MaxProbDifference", 0.0, 1.0, 0.01, defaults.MaxProbDifference),
                MinDecisionThreshold = Make.Interval("MinDecisionThreshold", 0.0, 1.0, 0.01, defaults.MinDecisionThreshold),
                MotionTimeout = Make.Interval("MotionTimeout", TimeSpan.Zero, TimeSpan.FromMinutes(1), TimeSpan.FromMilliseconds(100), defaults.MotionTimeout),
            };
        }

        public IRestrictedSetting<bool> MakeUnrecogDecisionByMotion { get; }

        public IIntervalSetting<int> MaxAllowedUnrecognizedChars { get; }

        public IIntervalSetting<TimeSpan> DecisionTimeout { get; }

        public IIntervalSetting<int> MinDecisionFrames { get; }

        public IIntervalSetting<int> MinUnrecogDecisionFrames { get; }

        public IIntervalSetting<int> FrameNumberFromDetectMotion { get; }

        public IIntervalSetting<double> MaxProbDifference { get; }

        public IIntervalSetting<double> MinDecisionThreshold { get; }

        public IIntervalSetting<TimeSpan> MotionTimeout { get; }

        public override void Fetch(DecisionAlgParameters p)
        {
            MakeUnrecogDecisionByMotion.Value = p.MakeUnrecogDecisionByMotion;
            MaxAllowedUnrecognizedChars.Value = p.MaxAllowedUnrecognizedChars;
            DecisionTimeout.Value = p.DecisionTimeout;
            MinDecisionFrames.Value = p.MinDecisionFrames;
            MinUnrecogDecisionFrames.Value = p.MinUnrecogDecisionFrames;
            FrameNumberFromDetectMotion.Value = p.FrameNumberFromDetectMotion;
            MaxProbDifference.Value = p.MaxProbDifference;
            MinDecisionThreshold.Value = p.MinDecisionThreshold;
            MotionTimeout.Value = p.MotionTimeout;
        }

        public override DecisionAlgParameters GetSnapshot() =>
            new DecisionAlgParameters(MakeUnrecogDecisionByMotion.Value, MaxAllowedUnrecognizedChars.Value, DecisionTimeout.Value, MinDecisionFrames.Value,
                MinUnrecogDecisionFrames.Value, FrameNumberFromDetectMotion.Value, MaxProbDifference.Value, MinDecisionThreshold.Value, MotionTimeout.Value);
    }
}
