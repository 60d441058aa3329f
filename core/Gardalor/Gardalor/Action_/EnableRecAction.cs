using System;

namespace Gardalor.Action_
{
    /// <summary>Turns recording of the channels on.</summary>
    [Serializable]
    [ActionGUILocalizedName("Common.Action.EnableRecAction")]
    public class EnableRecAction : ActionBase
    {
        public RecordInitiatorTypes Initiator { get; set; }
    }
}
