using System;
using System.Runtime.InteropServices;

namespace Gardalor.Action_
{
    /// <summary>Sets an output (relay) of the channels' cameras.</summary>
    [Serializable]
    [Guid("CA8AA517-CFFE-4E40-8FD1-02B7E59C73BA")]
    [ActionGUILocalizedName("Common.Action.SetCameraOutputAction")]
    public class SetCameraOutputAction : ActionBase
    {
    }
}
