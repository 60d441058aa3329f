/*
 * Search request holding a face index as raw bytes, an event count, a time window, a sort
 * direction, a channel list and a threshold, each stored as passed.
 */
using System;
using System.Collections.Generic;

namespace FaceRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public sealed class FindFaceCommand : FaceCommand
	{
		public readonly byte[] Index;
		public readonly int EventCount;
		/// <summary>
		/// Both DateTime values are stored without conversion, so their Kind stays whatever the
		/// caller supplied, despite the Utc in the names.
		/// </summary>
		public readonly DateTime FromTimeUtc;
		public readonly DateTime ToTimeUtc;
		public readonly bool SortByDesc;
		public readonly List<Guid> Channels;
		public readonly int Threshold;

		public FindFaceCommand(byte[] index, int eventCount, DateTime fromTimeUtc, DateTime toTimeUtc, bool sortByDesc, List<Guid> channels, int threshold)
		{
			Index = index;
			EventCount = eventCount;
			FromTimeUtc = fromTimeUtc;
			ToTimeUtc = toTimeUtc;
			SortByDesc = sortByDesc;
			Channels = channels;
			Threshold = threshold;
		}
	}
}
