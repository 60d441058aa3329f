/*
 * Request pairing a read-only list of compressed face indexes with a minimum similarity percent;
 * both are stored as given, with no range check.
 */
using System;
using System.Collections.Generic;
using FaceRecognition.Common;

namespace FaceRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class FindSimilarRecordsCommand : FaceCommand
	{
		public readonly IReadOnlyList<FaceCompressedIndex> Indexes;
		public readonly int MinSimilarityPercent;

		public FindSimilarRecordsCommand(IReadOnlyList<FaceCompressedIndex> indexes, int minSimilarityPercent)
		{
			Indexes = indexes;
			MinSimilarityPercent = minSimilarityPercent;
		}
	}
}
