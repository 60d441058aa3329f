using System;
using System.Runtime.InteropServices;

namespace Gardalor.Action_
{
    /// <summary>Sends a push notification to the users' mobile devices.</summary>
    [Serializable]
    [Guid("DBBF104D-2A59-41BC-8788-57A4F2E76C33")]
    [ActionGUILocalizedName("Common.Action.MobilePushServiceAction")]
    public class MobilePushServiceAction : ActionBase
    {
    }
}
