/*
 * Adapts the generic external-system event handler to DorraTro access events: it passes the
 * channel's event-receiving settings, the shared DorraTroEventObjectInfoExtractor and the
 * event-generating delegate to the base class.
 */
using Gardalor;
using ExternalSystems.Common.Events;
using DorraTro.Settings.ChannelSettings;

namespace DorraTro.EventReceiving
{
    internal class DorraTroEventHandler : ExternalSystemEventHandler<AccessEventRecord>
    {
        public DorraTroEventHandler(DorraTroEventReceivingSettings eventReceivingSettings, Gardalor.Action_.GenerateEventDelegate generateEventDelegate)
            : base(eventReceivingSettings, DorraTroEventObjectInfoExtractor.Instance, generateEventDelegate)
        {
        }
    }
}
