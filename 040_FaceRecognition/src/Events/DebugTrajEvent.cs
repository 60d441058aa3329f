/*
 * Carries a list of per-face debug data as a serializable event. The constructor keeps the
 * caller's list reference without copying, and DebugDatas returns that same list, so later edits
 * to the list show through the event.
 */
using System;
using System.Collections.Generic;
using Gardalor.RealTimeFrameProviding;
using FaceRecognition.Common;

namespace FaceRecognition.Events
{
    [Serializable]

    [System.Runtime.InteropServices.Guid("9DBC26CC-B3B3-47D8-A33B-A2502E90F34C")]
    [GardalorSerializable]
    public class DebugTrajEvent: RawEvent
    {
        private readonly List<FaceDebugData> _debugDatas;

        public DebugTrajEvent(List<FaceDebugData> debugDatas)
        {
            _debugDatas = debugDatas;
        }

        public List<FaceDebugData> DebugDatas => _debugDatas;
    }
}
