using System;

namespace Gardalor.CloudIntegration.Common
{
    /// <summary>What went partly wrong while the configs were received and merged.</summary>
    [Flags]
    public enum CloudConfigReceivingWarnings
    {
        None = 0,
        UnusualBehaviourModuleOverlapping = 1,
        AudioModuleOverlapping = 2,
        CloudSpecialProfileAddressUnreachable = 4,
        SystemsDefeatedBecauseOfServersWithTheSameNameOrId = 8
    }
}
