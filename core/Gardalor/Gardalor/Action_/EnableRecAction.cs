using System;
using System.Runtime.InteropServices;

namespace Gardalor.Action_
{
    /// <summary>Turns recording of the channels on.</summary>
    [Serializable]
    [Guid("16CE58D6-B403-4D19-B3FF-D2A5F9E849DE")]
    [ActionGUILocalizedName("Common.Action.EnableRecAction")]
    public class EnableRecAction : ActionBase
    {
        public RecordInitiatorTypes Initiator { get; set; }
    }
}
