/*
 * A status event with no members, told apart from its siblings only by its type and GUID.
 */
using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace InteractiveSearch.Common.Events.StatusEvents
{
	[Serializable, GardalorSerializable, DistributeEventOnArchiveServer(true, false)]
	[Guid("78DE71F3-4865-4213-8596-0D6BD2940721")]
	public class GpuNotWorkingEvent : StatusEvent
	{
	}
}
