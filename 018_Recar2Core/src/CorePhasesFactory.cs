/*
 * Builds the algorithm phases from a CompositeConfiguration and passes the
 * Cyrillic-denormalization flag through to the decision phase. The decision phase is the only one
 * this class overrides; every other phase comes from PPAPhasesFactory.
 */
using Recar2.Algorithms;
using Recar2.Algorithms.MemoryManagement;

namespace Recar2.Core
{
  /// <summary>
  /// Фабрика пакетов алгоритмов. Создает алгоритмы и обертывает их в IPhase
  /// (загрузка, сохранение и обработка параметров)
  /// </summary>
  internal sealed class CorePhasesFactory : PPAPhasesFactory
  {
    private readonly bool _denormalizeToCyrillic;

    /// <summary>
    /// Hides the base Configuration to expose it as CompositeConfiguration, so
    /// DecisionPhaseConfiguration can be read below.
    /// </summary>
    public new CompositeConfiguration Configuration => base.Configuration;

    public CorePhasesFactory(CompositeConfiguration configuration, bool denormalizeToCyrillic,
        IModelProvider modelProvider, IStencilWeightsProvider stencilWeightsProvider,
        KnownPlatesAlgorithm knownPlatesAlgorithm, FramesDictionary framesDictionary = null) : 
        base(configuration, modelProvider, stencilWeightsProvider, framesDictionary, knownPlatesAlgorithm)
    {
        _denormalizeToCyrillic = denormalizeToCyrillic;
    }

    /// <summary>
    /// Keeps the providers, frames dictionary, known-plates algorithm and flag, and changes only
    /// the configuration.
    /// </summary>
    public CorePhasesFactory Clone(CompositeConfiguration configuration)
    {
      return new CorePhasesFactory(configuration, _denormalizeToCyrillic, ModelProvider, StencilWeightsProvider, KnownPlatesAlgorithm, FramesDictionary);
    }

    protected override IPhaseFactory<IDecisionPhase> CreateDecisionPhaseFactory()
    {
      return new CoreDecisionPhaseFactory(Configuration.DecisionPhaseConfiguration, ModelProvider, _denormalizeToCyrillic, FramesDictionary, KnownPlatesAlgorithm);
    }
  }
}
