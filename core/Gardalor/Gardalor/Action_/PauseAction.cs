using System;
using System.Runtime.InteropServices;

namespace Gardalor.Action_
{
    /// <summary>Waits before the next action of the scenario runs.</summary>
    [Serializable]
    [Guid("8F552ADD-6665-402C-9F89-DC083176569D")]
    [ActionGUILocalizedName("Common.Action.PauseAction")]
    public class PauseAction : ActionBase
    {
        public override bool IsChannelIndependent => true;
    }
}
