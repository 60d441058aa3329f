/*
 * Carries the results of one indexing pass as a serializable raw event: descriptions of the
 * indexed objects and their trajectories. The constructor keeps the two lists exactly as passed,
 * with no copying and no null checks.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Gardalor.Analysis;
using Gardalor.RealTimeFrameProviding;
using CommonTools.Algorithms.Tracking;
using InteractiveSearch.Common.Indexes;

namespace InteractiveSearch.Common.Events
{
	[Serializable, GardalorSerializable, DistributeEventOnArchiveServer(false, true)]
	[Guid("EFBBE415-95E9-40BA-96A5-DE06F0D612CA")]
	public class InteractiveSearchIndexesNotifyEvent : RawEvent
	{
		public InteractiveSearchIndexesNotifyEvent(
			IReadOnlyList<IMotionObjectDescription> indexedObjects, 
			IReadOnlyList<Trajectory> trajectories)
		{
			this.IndexedObjects = indexedObjects;
			this.Trajectories = trajectories;
		}

		public IReadOnlyList<IMotionObjectDescription> IndexedObjects { get; }

		public IReadOnlyList<Trajectory> Trajectories { get; }
	}
}
