using Dalledor.AppServices;
using Recar2.Algorithms;
using Recar2.Algorithms.MemoryManagement;

namespace Recar2.Core
{
    /// <summary>The SDK's decision phase: the kernel's decision algorithm behind the adapter that may give Russian plates in Cyrillic.</summary>
    internal sealed class CoreDecisionPhaseFactory : IPhaseFactory<IDecisionPhase>
    {
        private readonly IParametersProvider<DecisionAlgParameters> _configuration;
        private readonly IModelProvider _modelProvider;
        private readonly bool _denormalizeToCyrillic;
        private readonly KnownPlatesAlgorithm _knownPlatesAlgorithm;

        public CoreDecisionPhaseFactory(IParametersProvider<DecisionAlgParameters> configuration, IModelProvider modelProvider,
            bool denormalizeToCyrillic, FramesDictionary framesDictionary, KnownPlatesAlgorithm knownPlatesAlgorithm)
        {
            _configuration = configuration;
            _modelProvider = modelProvider;
            _denormalizeToCyrillic = denormalizeToCyrillic;
            _knownPlatesAlgorithm = knownPlatesAlgorithm;
        }

        public IDecisionPhase CreatePhase() =>
            new DecisionAlgAdapter(new DecisionAlg(_configuration, _knownPlatesAlgorithm), _configuration, _modelProvider, _denormalizeToCyrillic);
    }
}
