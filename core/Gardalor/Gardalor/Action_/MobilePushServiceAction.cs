using System;

namespace Gardalor.Action_
{
    /// <summary>Sends a push notification to the users' mobile devices.</summary>
    [Serializable]
    [ActionGUILocalizedName("Common.Action.MobilePushServiceAction")]
    public class MobilePushServiceAction : ActionBase
    {
    }
}
