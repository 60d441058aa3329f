/*
 * Result returning the ids of similar records as a HashSet, so each id appears at most once; the
 * set is exposed directly, so receivers can modify it.
 */
using System;
using System.Collections.Generic;

namespace FaceRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public sealed class FindSimilarRecordsCommandResult : FaceCommandResult		
	{
		private readonly HashSet<Guid> _similarRecordsIds;

		public FindSimilarRecordsCommandResult(HashSet<Guid> similarRecordsIds, bool isCommandFail = false, bool isModuleLoadingFail = false, string errorMessage = null)
			: base(isCommandFail, isModuleLoadingFail, errorMessage)
		{
			_similarRecordsIds = similarRecordsIds;
		}

		public HashSet<Guid> SimilarRecordsIds
		{
			get { return _similarRecordsIds; }
		}
	}
}
