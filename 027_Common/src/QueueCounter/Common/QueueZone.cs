/*
 * Pairs a zone number with its count, as decoded from a QueueCountEvent comment.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Gardalor;

namespace QueueCounter.Common
{
    [Serializable]
    [GardalorSerializable]
    public struct QueueZone
    {
        public int ZoneNumber;
        public int Count;
    }
}
