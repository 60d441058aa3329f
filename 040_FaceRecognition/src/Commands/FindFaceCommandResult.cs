/*
 * Result of a face search: the archive events found, whether more events remain, and the start and
 * end of the last searched interval. The fields are private and readonly, and JsonObject with
 * MemberSerialization.Fields makes Json.NET serialize those fields rather than the properties. The
 * full constructor stores the given list as is, while the short one builds an empty result, for
 * example to report a failure.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Gardalor.RealTimeFrameProviding;

namespace FaceRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	[JsonObject(MemberSerialization.Fields)]
	public sealed class FindFaceCommandResult : FaceCommandResult
	{
		private readonly IReadOnlyList<IArchiveEvent> _faces;
		private readonly bool _areEventsLeft;
		private readonly DateTime _lastIntervalStartUtc;
		private readonly DateTime _lastIntervalEndUtc;

		public FindFaceCommandResult(IReadOnlyList<IArchiveEvent> faces, bool areEventsLeft, DateTime lastIntervalStartUtc, DateTime lastIntervalEndUtc, bool isCommandFail = false,
			bool isModuleLoadingFail = false, string errorMessage = null)
			: base(isCommandFail, isModuleLoadingFail, errorMessage)
		{
			_faces = faces;
			_areEventsLeft = areEventsLeft;
			_lastIntervalStartUtc = lastIntervalStartUtc;
			_lastIntervalEndUtc = lastIntervalEndUtc;
		}

		/// <summary>
		/// Empty result: no faces, AreEventsLeft false and both interval bounds DateTime.MinValue;
		/// callers may still pass failure flags and a message.
		/// </summary>
		public FindFaceCommandResult(bool isCommandFail = false, bool isModuleLoadingFail = false, string errorMessage = null) :
			base(isCommandFail, isModuleLoadingFail, errorMessage)
		{
			_faces = new List<IArchiveEvent>();
			_areEventsLeft = false;
			_lastIntervalStartUtc = DateTime.MinValue;
			_lastIntervalEndUtc = DateTime.MinValue;
		}

		public IReadOnlyList<IArchiveEvent> Faces
		{
			get { return _faces; }
		}

		public bool AreEventsLeft
		{
			get { return _areEventsLeft; }
		}

		public DateTime LastIntervalStartUtc
		{
			get { return _lastIntervalStartUtc; }
		}

		public DateTime LastIntervalEndUtc
		{
			get { return _lastIntervalEndUtc; }
		}

	}
}
