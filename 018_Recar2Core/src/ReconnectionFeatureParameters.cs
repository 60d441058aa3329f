/*
 * Immutable settings for ReconnectionFeature, checked on construction: the three timeouts must be
 * positive and retryCount must not be negative.
 */
using System;
using Dalledor.Verify;

namespace Recar2.Core
{
  internal sealed class ReconnectionFeatureParameters
  {
    public ReconnectionFeatureParameters(bool cyclicReconnection, TimeSpan cyclicReconnectionTimeout,
                                         bool reconnection, TimeSpan updateMatrixTimeout, TimeSpan reconnectionTimeout, int retryCount)
    {
      Argument.IsPositive(cyclicReconnectionTimeout.TotalMilliseconds, "cyclicReconnectionTimeout");
      Argument.IsPositive(updateMatrixTimeout.TotalMilliseconds, "updateMatrixTimeout");
      Argument.IsPositive(reconnectionTimeout.TotalMilliseconds, "reconnectionTimeout");
      Argument.IsTrue(retryCount >= 0, "retryCount");

      CyclicReconnection = cyclicReconnection;
      CyclicReconnectionTimeout = cyclicReconnectionTimeout;
      Reconnection = reconnection;
      UpdateMatrixTimeout = updateMatrixTimeout;
      ReconnectionTimeout = reconnectionTimeout;
      RetryCount = retryCount;
    }

    public bool CyclicReconnection { get; }

    public TimeSpan CyclicReconnectionTimeout { get; }

    public bool Reconnection { get; }

    public TimeSpan UpdateMatrixTimeout { get; }

    public TimeSpan ReconnectionTimeout { get; }

    public int RetryCount { get; }


    /// <summary>
    /// One shared instance, also the starting value of every ReconnectiontFeatureConfiguration.
    /// Cyclic restarts are off with a 10-minute period, and stale-frame reconnection is on with a
    /// 10 s matrix timeout and 10 s between attempts. RetryCount is 0, which the retry loop treats
    /// as unlimited.
    /// </summary>
    public static ReconnectionFeatureParameters Defaults { get; } = new ReconnectionFeatureParameters(cyclicReconnection: false, TimeSpan.FromMinutes(10), true, TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(10), 0 );
  }
}
