using System;
using System.Runtime.InteropServices;
using Gardalor.Action_;
using Gardalor.RealTimeFrameProviding;

namespace Andromeda
{
    /// <summary>
    /// The plug-in's scenario action. It has no settings of its own (its settings panel is empty), so it
    /// is always ready; run, it writes the event that started the scenario to the plug-in's log.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    [Guid("C012986D-5DD3-49F2-B9F1-B2919F532A83")]
    [ActionGUILocalizedName("Plugins.Andromeda.ActionName")]
    public class AndromedaExternalAction : ExternalAction
    {
        public override void Run(RawEvent rawEvent)
        {
            LoggerFactory.GetLogger("Andromeda").LogInfo("Andromeda action run by " + rawEvent.GetType().Name + " of channel " + rawEvent.ChannelId + " at " + rawEvent.EventTime.ToString("o"));
        }
    }
}
