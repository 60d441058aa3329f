/*
 * Wraps a DecisionAlg as an IDecisionPhase and forwards processing, buffer clearing and the
 * channel name to it. When built with denormalizeToCyrillic, each decision returned by Process or
 * ProcessFrame is replaced by a clone whose plate went through PlateDenormalizer. Otherwise the
 * algorithm's collection is returned as is.
 */
using System.Collections.Generic;
using System.Linq;
using Dalledor.AppServices;
using Dalledor.Verify;
using Recar2.Algorithms;
using Recar2.Algorithms.Primitives;

namespace Recar2.Core
{
  /// <summary>
  /// Обертка для алгоритма принятия решения по автомобильному номеру.
  /// Для загрузки и обработки параметров алгоритма.
  /// </summary>  
  internal class DecisionAlgAdapter : IDecisionPhase
  {
    #region Private fields

    /// <summary>
    /// Null when denormalization is off; Process and ProcessFrame test this to skip the conversion.
    /// </summary>
    private readonly PlateDenormalizer _plateDenormalizer;

    #endregion

    #region Public properties

    public string VideoChannelName
    {
      get { return Algorithm.VideoChannelName; }
      set { Algorithm.VideoChannelName = value; }
    }

    public DecisionAlg Algorithm { get; }

    public IParametersProvider<DecisionAlgParameters> ParametersProvider { get; }

    #endregion

    public DecisionAlgAdapter(DecisionAlg algorithm, IParametersProvider<DecisionAlgParameters> parametersProvider,
      IModelProvider modelProvider, bool denormalizeToCyrillic)
    {
      Argument.IsNotNull(algorithm, "algorithm");
      Argument.IsNotNull(parametersProvider, "parametersProvider");

      Algorithm = algorithm;
      ParametersProvider = parametersProvider;
      // modelProvider is only needed, and only checked, when denormalization is on.
      _plateDenormalizer = denormalizeToCyrillic ? new PlateDenormalizer(modelProvider) : null;
    }

    public IReadOnlyCollection<Decision> Process(Matrix matrix, IReadOnlyCollection<PlateVariant> variants)
    {
      IReadOnlyCollection<Decision> decisions = Algorithm.Process(matrix, variants);
      // ToArray builds the converted decisions once, so enumerating the result again doesn't rerun
      // Denormalize.
      return _plateDenormalizer == null ? decisions : decisions.Select(Denormalize).ToArray();
    }

    public IReadOnlyCollection<Decision> ProcessFrame(IFrameInfo frame)
    {
      IReadOnlyCollection<Decision> decisions = Algorithm.ProcessFrame(frame);
      return _plateDenormalizer == null ? decisions : decisions.Select(Denormalize).ToArray();
    }

    public void ClearBuffer()
    {
      Algorithm.ClearBuffer();
    }

    /// <summary>
    /// Clones the decision with the converted plate instead of changing the original.
    /// </summary>
    private Decision Denormalize(Decision decision)
    {
      Plate plate = _plateDenormalizer.ConvertToCyrillic(decision.Plate);
      return decision.Clone(plate);
    }
  }
}
