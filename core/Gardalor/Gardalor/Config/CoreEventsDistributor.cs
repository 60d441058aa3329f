using System;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Config
{
    /// <summary>
    /// Hands every event the server raises to the parts that listen for events (clients, scenarios,
    /// the event archive). A listener that fails does not stop the others.
    /// </summary>
    public class CoreEventsDistributor
    {
        public event Action<CoreEvent> CoreEventDistributed;

        public void DistributeCoreEvent(CoreEvent coreEvent)
        {
            Action<CoreEvent> listeners = CoreEventDistributed;
            if (listeners == null)
            {
                return;
            }
            foreach (Action<CoreEvent> listener in listeners.GetInvocationList())
            {
                try
                {
                    listener(coreEvent);
                }
                catch (Exception exception)
                {
                    AppLog.Manager.LogException(exception, "An event listener failed");
                }
            }
        }
    }
}
