/*
 * Declares the shared holder of EventReceiver instances, built by EventsResourceFactory from
 * general settings.
 */
using CommonTools.Tools.SharedResource;
using ZkBioSecurity.Settings.GeneralSettings;

namespace ZkBioSecurity.ClientPool
{
	internal class ZkBioSecurityEventsClientPool : SharedResourceHolder<global::EventReceiver, ZkBioSecurityGeneralSettings, global::EventsResourceFactory>
	{

	}
}
