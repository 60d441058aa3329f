/*
 * Pairs a DetectResult with a failure flag; Failed carries DetectResult.NoResult, and the public
 * constructor always marks the result as not failed.
 */
using Recar2.Algorithms;

namespace Recar2.Core
{
  internal struct DetectFrameResult
  {
    public DetectResult Result { get; }

    public bool IsFailed { get; }

    public DetectFrameResult(DetectResult result)
    {
      Result = result;
      IsFailed = false;
    }

    private DetectFrameResult(bool failed)
    {
      Result = DetectResult.NoResult;
      IsFailed = failed;
    }

    public static DetectFrameResult Failed => new DetectFrameResult(true);
  }
}
