using System;

namespace Recar2
{
    /// <summary>Told the trial's state and time left; for NonActivate, answers whether to activate now.</summary>
    public delegate bool TrialDelegate(TrialState state, TimeSpan limitTime);
}
