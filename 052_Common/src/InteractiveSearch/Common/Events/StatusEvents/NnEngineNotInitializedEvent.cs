/*
 * Another memberless status event; it carries no data and is distinguished only by its own type
 * and GUID.
 */
using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace InteractiveSearch.Common.Events.StatusEvents
{
	[Serializable, GardalorSerializable, DistributeEventOnArchiveServer(true, false)]
	[Guid("96482849-D106-465D-B033-04BA3518BE69")]
	public sealed class NnEngineNotInitializedEvent : StatusEvent
	{
	}
}
