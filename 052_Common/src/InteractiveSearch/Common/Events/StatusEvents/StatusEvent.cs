/*
 * Abstract, empty base that groups the status events under the raw event type.
 */
using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace InteractiveSearch.Common.Events.StatusEvents
{
	[Serializable, GardalorSerializable]
	[Guid("8A903320-8528-438B-A2F7-6A29DD36065E")]
	public abstract class StatusEvent : RawEvent
	{
	}
}
