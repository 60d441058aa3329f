/*
 * Bundles the indexes processed for one frame with that frame's timestamp and an id into an event;
 * the constructor sets every value once and get-only properties expose them.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Gardalor.RealTimeFrameProviding;
using FaceRecognition.Common;
using FaceRecognition.Server.Engine;

namespace FaceRecognition.Events
{
    [Serializable]
    [System.Runtime.InteropServices.Guid("2B54B814-2095-4721-9B33-14EBF930C45D")]
    [DistributeEventOnArchiveServer(false, true)]
    [GardalorSerializable]
    public class FaceDetectedIndexiesNotifyEvent : RawEvent
    {
        public FaceDetectedIndexiesNotifyEvent(List<IIndexWithInfo> processedIndexies, DateTime frameTimeStamp, Guid id, DateTime eventTime)
        {
            ProcessedIndexies = processedIndexies;
            FrameTimeStamp = frameTimeStamp;
            Id = id;
            // EventTime is inherited from RawEvent and comes from its own argument, separate from
            // FrameTimeStamp, so the two values can differ.
            EventTime = eventTime;
        }

        public List<IIndexWithInfo> ProcessedIndexies { get; }
        public DateTime FrameTimeStamp { get; }
        public Guid Id { get; }
    }
}
