/*
 * Holds EventReceiverService instances requested by general settings and built by
 * DorraTroClientFactory.
 */
using CommonTools.Tools.SharedResource;
using DorraTro.Settings.GeneralSettings;

namespace DorraTro.EventReceiving
{
    internal class DorraTroEventsClientPool : SharedResourceHolder<EventReceiverService, DorraTroGeneralSettings, DorraTroClientFactory>
    {
    }


}
