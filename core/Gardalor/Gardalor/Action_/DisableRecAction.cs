using System;

namespace Gardalor.Action_
{
    /// <summary>Turns recording of the channels off.</summary>
    [Serializable]
    [ActionGUILocalizedName("Common.Action.DisableRecAction")]
    public class DisableRecAction : ActionBase
    {
        public RecordInitiatorTypes Initiator { get; set; }
    }
}
