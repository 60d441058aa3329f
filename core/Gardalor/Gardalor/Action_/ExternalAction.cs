using System;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Action_
{
    /// <summary>
    /// An action a plug-in adds (registered with IPluginHost.RegisterExternalAction): a scenario runs it
    /// on the event that started the scenario.
    /// </summary>
    [Serializable]
    public abstract class ExternalAction : ActionBase
    {
        public abstract void Run(RawEvent rawEvent);
    }
}
