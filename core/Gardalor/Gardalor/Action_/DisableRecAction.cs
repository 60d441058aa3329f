using System;
using System.Runtime.InteropServices;

namespace Gardalor.Action_
{
    /// <summary>Turns recording of the channels off.</summary>
    [Serializable]
    [Guid("AA8929A0-EE1E-4096-9BA4-33A18B50223C")]
    [ActionGUILocalizedName("Common.Action.DisableRecAction")]
    public class DisableRecAction : ActionBase
    {
        public RecordInitiatorTypes Initiator { get; set; }
    }
}
