using System;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Action_
{
    /// <summary>
    /// An action a plug-in adds (IPluginHost.RegisterExternalAction): scenarios list it among the
    /// server's actions, its settings panel is the control registered for its type, and it is run with
    /// the event that started the scenario.
    /// </summary>
    [Serializable]
    public abstract class ExternalAction : ActionBase
    {
        public abstract void Run(RawEvent rawEvent);
    }
}
