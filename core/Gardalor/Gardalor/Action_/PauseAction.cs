using System;

namespace Gardalor.Action_
{
    /// <summary>Waits before the next action of the scenario runs.</summary>
    [Serializable]
    [ActionGUILocalizedName("Common.Action.PauseAction")]
    public class PauseAction : ActionBase
    {
        public override bool IsChannelIndependent => true;
    }
}
