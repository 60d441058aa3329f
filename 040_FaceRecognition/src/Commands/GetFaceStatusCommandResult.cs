/*
 * Status result mapping ids to lists of per-photo recognizable flags; the constructor always
 * passes false failure flags and a null message.
 */
using System;
using System.Collections.Generic;

namespace FaceRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class GetFaceStatusCommandResult : FaceCommandResult
	{
		public readonly Dictionary<Guid, List<bool>> PhotosRecognizable;

		public GetFaceStatusCommandResult(Dictionary<Guid, List<bool>> photosRecognizable)
			: base(false, false)
		{
			this.PhotosRecognizable = photosRecognizable;
		}
	}
}
