using System;

namespace Gardalor.Scenario
{
    /// <summary>An action a channel's scenario runs on an event; each kind of action derives from it.</summary>
    [Serializable]
    public abstract class ScenarioAction
    {
    }
}
