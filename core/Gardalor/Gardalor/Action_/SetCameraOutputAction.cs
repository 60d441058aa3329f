using System;

namespace Gardalor.Action_
{
    /// <summary>Sets an output (relay) of the channels' cameras.</summary>
    [Serializable]
    [ActionGUILocalizedName("Common.Action.SetCameraOutputAction")]
    public class SetCameraOutputAction : ActionBase
    {
    }
}
