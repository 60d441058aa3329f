// Stand-in for the plate-recognition kernel's algorithms (see Frames.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Dalledor.AppServices;
using Recar2.Algorithms.MemoryManagement;
using Recar2.Algorithms.Primitives;

namespace Recar2.Algorithms
{
    public interface IPhaseFactory<out T>
    {
        T CreatePhase();
    }

    public interface IDecisionPhase
    {
        string VideoChannelName { get; set; }

        IReadOnlyCollection<Decision> Process(Matrix matrix, IReadOnlyCollection<PlateVariant> variants);

        IReadOnlyCollection<Decision> ProcessFrame(IFrameInfo frame);

        void ClearBuffer();
    }

    public interface IStencilWeightsProvider
    {
    }

    /// <summary>The plate models (countries) and their stencils.</summary>
    public interface IModelProvider
    {
        IReadOnlyCollection<PlateModel> PlateModels { get; }
    }

    public sealed class PlateModel
    {
        public PlateModel(string id, IReadOnlyList<StencilInfo> stencils)
        {
            Id = id;
            Stencils = stencils;
        }

        public string Id { get; }

        public IReadOnlyList<StencilInfo> Stencils { get; }
    }

    public sealed class StencilInfo
    {
        public StencilInfo(string id, string mask, string sample)
        {
            Id = id;
            Stencil = new PlateStencil.PlateStencil(id, mask);
            Description = new StencilDescription(sample);
        }

        public string Id { get; }

        public PlateStencil.PlateStencil Stencil { get; }

        public StencilDescription Description { get; }
    }

    public sealed class StencilDescription
    {
        public StencilDescription(string sample)
        {
            Sample = sample;
        }

        /// <summary>A number written in the stencil, to show it.</summary>
        public string Sample { get; }
    }

    /// <summary>The models shipped beside the stand-in (Models.xml): a model per country, a stencil per plate format.</summary>
    public sealed class ModelProvider : IModelProvider
    {
        public ModelProvider()
        {
            using (var stream = typeof(ModelProvider).Assembly.GetManifestResourceStream("Recar2.Kernel.Models.xml"))
            {
                PlateModels = XDocument.Load(stream).Root.Elements("Model")
                    .Select(m => new PlateModel((string)m.Attribute("Id"), m.Elements("Stencil")
                        .Select(s => new StencilInfo((string)s.Attribute("Id"), (string)s.Attribute("Mask"), (string)s.Attribute("Sample"))).ToArray()))
                    .ToArray();
            }
        }

        public IReadOnlyCollection<PlateModel> PlateModels { get; }
    }

    /// <summary>Motion in a frame: the share of pixels that changed from the previous frame by more than 25 grey levels.</summary>
    public sealed class MotionDetectionAlg
    {
        private Matrix _previous;
        private bool _hadMotion;

        public MotionDetectionAlg(IParametersProvider<MotionDetectionAlgParameters> parameters)
        {
            ParametersProvider = parameters;
        }

        public IParametersProvider<MotionDetectionAlgParameters> ParametersProvider { get; }

        public DetectResult Detect(Matrix matrix)
        {
            var changed = 0;
            if (_previous != null && _previous.Width == matrix.Width && _previous.Height == matrix.Height)
            {
                var a = _previous.Data;
                var b = matrix.Data;
                for (var i = 0; i < a.Length; i++)
                    if (Math.Abs(a[i] - b[i]) > 25)
                        changed++;
            }
            _previous = matrix.Clone();
            var share = matrix.Data.Length == 0 ? 0 : (double)changed / matrix.Data.Length;
            var hasMotion = share >= ParametersProvider.Parameters.CoefMinThreshold;
            var result = hasMotion
                ? (_hadMotion ? DetectionResult.Present : DetectionResult.Start)
                : (_hadMotion ? DetectionResult.End : DetectionResult.NotPresent);
            _hadMotion = hasMotion;
            return new DetectResult(result, DetectionResult.NotPresent);
        }
    }

    /// <summary>The motion flag a plug-in outside reports.</summary>
    public sealed class ExternalMotionAlg
    {
        private bool _hadMotion;

        public DetectionResult Detect(bool hasMotion)
        {
            var result = hasMotion
                ? (_hadMotion ? DetectionResult.Present : DetectionResult.Start)
                : (_hadMotion ? DetectionResult.End : DetectionResult.NotPresent);
            _hadMotion = hasMotion;
            return result;
        }
    }

    /// <summary>The zone and plate sizes the kernel looks in.</summary>
    public sealed class ConvenientAlgorithm
    {
        public ConvenientAlgorithm(IParametersProvider<ConvenientAlgorithmParameters> parameters)
        {
            ParametersProvider = parameters;
        }

        public IParametersProvider<ConvenientAlgorithmParameters> ParametersProvider { get; }
    }

    /// <summary>
    /// Decisions: a plate variant passes when its estimate reaches the threshold (the known plates
    /// list may replace its number); a motion that ends without a plate gives an unrecognized
    /// decision when MakeUnrecogDecisionByMotion is set and it lasted MinUnrecogDecisionFrames.
    /// </summary>
    public sealed class DecisionAlg
    {
        private readonly KnownPlatesAlgorithm _knownPlates;
        private readonly List<IFrameInfo> _motionFrames = new List<IFrameInfo>();

        public DecisionAlg(IParametersProvider<DecisionAlgParameters> parameters, KnownPlatesAlgorithm knownPlates)
        {
            ParametersProvider = parameters;
            _knownPlates = knownPlates;
        }

        public IParametersProvider<DecisionAlgParameters> ParametersProvider { get; }

        public string VideoChannelName { get; set; }

        public IReadOnlyCollection<Decision> Process(Matrix matrix, IReadOnlyCollection<PlateVariant> variants)
        {
            var parameters = ParametersProvider.Parameters;
            return variants.Where(v => v.Plate.Estimate >= parameters.MinDecisionThreshold)
                .Select(v => new Decision(Known(v.Plate), null, v.Plate.Estimate, new IFrameInfo[0]))
                .ToArray();
        }

        public IReadOnlyCollection<Decision> ProcessFrame(IFrameInfo frame)
        {
            var parameters = ParametersProvider.Parameters;
            if (frame.Motion.IsPresent)
            {
                _motionFrames.Add(frame);
                return new Decision[0];
            }
            if (_motionFrames.Count == 0)
                return new Decision[0];
            var frames = _motionFrames.ToArray();
            _motionFrames.Clear();
            var best = frames.SelectMany(f => f.Variants.Select(v => new { f, v }))
                .OrderByDescending(x => x.v.Plate.Estimate).FirstOrDefault();
            if (best != null && best.v.Plate.Estimate >= parameters.MinDecisionThreshold)
                return new[] { new Decision(Known(best.v.Plate), best.f, best.v.Plate.Estimate, frames) };
            if (parameters.MakeUnrecogDecisionByMotion && frames.Length >= parameters.MinUnrecogDecisionFrames)
                return new[] { new Decision(Plate.Undefined, frames[frames.Length / 2], 0, frames) };
            return new Decision[0];
        }

        public void ClearBuffer()
        {
            _motionFrames.Clear();
        }

        private Plate Known(Plate plate)
        {
            var known = _knownPlates?.Lookup(plate.Number);
            return known == null ? plate : new Plate(known.Plate, plate.Stencil, plate.Region, plate.Estimate);
        }
    }

    public sealed class DecisionPhaseFactory : IPhaseFactory<IDecisionPhase>
    {
        private readonly IParametersProvider<DecisionAlgParameters> _configuration;
        private readonly KnownPlatesAlgorithm _knownPlates;

        public DecisionPhaseFactory(IParametersProvider<DecisionAlgParameters> configuration, KnownPlatesAlgorithm knownPlates)
        {
            _configuration = configuration;
            _knownPlates = knownPlates;
        }

        public IDecisionPhase CreatePhase() => new Phase(new DecisionAlg(_configuration, _knownPlates));

        private sealed class Phase : IDecisionPhase
        {
            private readonly DecisionAlg _algorithm;

            public Phase(DecisionAlg algorithm)
            {
                _algorithm = algorithm;
            }

            public string VideoChannelName { get => _algorithm.VideoChannelName; set => _algorithm.VideoChannelName = value; }

            public IReadOnlyCollection<Decision> Process(Matrix matrix, IReadOnlyCollection<PlateVariant> variants) => _algorithm.Process(matrix, variants);

            public IReadOnlyCollection<Decision> ProcessFrame(IFrameInfo frame) => _algorithm.ProcessFrame(frame);

            public void ClearBuffer() => _algorithm.ClearBuffer();
        }
    }

    /// <summary>The phases of one composite algorithm.</summary>
    public sealed class PhasesProvider
    {
        public PhasesProvider(object motionDetectionPhase, ConvenientAlgorithm convenientAlgorithm, IDecisionPhase decisionPhase)
        {
            MotionDetectionPhase = motionDetectionPhase;
            ConvenientAlgorithm = convenientAlgorithm;
            DecisionPhase = decisionPhase;
        }

        public object MotionDetectionPhase { get; }

        public ConvenientAlgorithm ConvenientAlgorithm { get; }

        public IDecisionPhase DecisionPhase { get; }
    }

    /// <summary>Makes the phases of the composite algorithm from its configuration.</summary>
    public class PPAPhasesFactory
    {
        public PPAPhasesFactory(CompositeConfiguration configuration, IModelProvider modelProvider, IStencilWeightsProvider stencilWeightsProvider,
            FramesDictionary framesDictionary, KnownPlatesAlgorithm knownPlatesAlgorithm)
        {
            Configuration = configuration;
            ModelProvider = modelProvider;
            StencilWeightsProvider = stencilWeightsProvider;
            FramesDictionary = framesDictionary;
            KnownPlatesAlgorithm = knownPlatesAlgorithm;
        }

        public CompositeConfiguration Configuration { get; }

        public IModelProvider ModelProvider { get; }

        public IStencilWeightsProvider StencilWeightsProvider { get; }

        public FramesDictionary FramesDictionary { get; }

        public KnownPlatesAlgorithm KnownPlatesAlgorithm { get; }

        protected virtual IPhaseFactory<IDecisionPhase> CreateDecisionPhaseFactory() =>
            new DecisionPhaseFactory(Configuration.DecisionPhaseConfiguration, KnownPlatesAlgorithm);

        public PhasesProvider CreatePhases() =>
            new PhasesProvider(new MotionDetectionAlg(Configuration.MotionDetectionPhaseConfiguration),
                new ConvenientAlgorithm(Configuration.ConvenientAlgorithmConfiguration), CreateDecisionPhaseFactory().CreatePhase());
    }

    public sealed class CompositeAlgorithmFactory
    {
        private readonly PPAPhasesFactory _phasesFactory;

        public CompositeAlgorithmFactory(PPAPhasesFactory phasesFactory)
        {
            _phasesFactory = phasesFactory;
        }

        public CompositeAlgorithm CreateAlgorithm() => new CompositeAlgorithm(_phasesFactory.CreatePhases());
    }

    /// <summary>Motion, plate localization and recognition, decisions: the stand-in finds no plate variants.</summary>
    public sealed class CompositeAlgorithm : IDisposable
    {
        public CompositeAlgorithm(PhasesProvider phasesProvider)
        {
            PhasesProvider = phasesProvider;
        }

        public PhasesProvider PhasesProvider { get; }

        public string VideoChannelName
        {
            get => PhasesProvider.DecisionPhase.VideoChannelName;
            set => PhasesProvider.DecisionPhase.VideoChannelName = value;
        }

        public IReadOnlyCollection<PlateVariant> Recognize(Matrix matrix, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            return PlateVariant.NoVariants;
        }

        public IReadOnlyCollection<Decision> MakeDecisions(Matrix matrix, IReadOnlyCollection<PlateVariant> variants) =>
            PhasesProvider.DecisionPhase.Process(matrix, variants);

        public IReadOnlyCollection<Decision> MakeDecisions(IFrameInfo frame) => PhasesProvider.DecisionPhase.ProcessFrame(frame);

        public DetectResult Detect(Matrix matrix) => ((MotionDetectionAlg)PhasesProvider.MotionDetectionPhase).Detect(matrix);

        public void Dispose()
        {
        }
    }
}
