/*
 * Declares an empty subclass that fixes the shared resource holder's type arguments to the event
 * receiver, general settings and source factory.
 */
namespace Lanviza.Server.ClientPool
{
    internal class LanvizaEventsClientPool : CommonTools.Tools.SharedResource.SharedResourceHolder<global::EventReceiver, Lanviza.Settings.GeneralSettings.LanvizaGeneralSettings, global::LanvizaEventSourceFactory>
    {
    }
}
