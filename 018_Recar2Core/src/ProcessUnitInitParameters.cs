/*
 * Carries a processing unit's start-up inputs; only the video channel is required and fixed.
 */
using Dalledor.Verify;
using Recar2.Algorithms;


namespace Recar2.Core
{
  internal sealed class ProcessUnitInitParameters
  {
    public IVideoChannel VideoChannel { get; }

    public DecisionHelper DecisionHelper { get; set; }

    public IModelProvider ModelProvider { get; set; }

    public IStencilWeightsProvider StencilWeightsProvider { get; set; }

    public ProcessUnitConfiguration Configuration { get; set; }

    public ProcessRfmUnitFlags Flags { get; set; }

    /// <summary>
    /// True only when every bit of flag is set, so a combined flag needs all its parts and a zero
    /// flag is always true.
    /// </summary>
    public bool HasFlag(ProcessRfmUnitFlags flag)
    {
      return (Flags & flag) == flag;
    }

    public ProcessUnitInitParameters(IVideoChannel videoChannel)
    {
      Argument.IsNotNull(videoChannel, nameof(videoChannel));

      VideoChannel = videoChannel;
    }
  }
}
