/*
 * Sealed status event with no payload that signals the neural network engine is not initialized.
 * Only its attributes and fixed Guid distinguish it.
 */
using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace Tracking.Common.Events.StatusEvents
{
    /// <summary>
    /// Движок нейронных являтся неинициализированным
    /// </summary>
    [Serializable, GardalorSerializable]
    [Guid("48B67819-52FE-44C5-83CA-F88E10DB03EC")]
    [DistributeEventOnArchiveServer(true, false)]
    public sealed class NnEngineNotInitializedEvent : StatusEvent
    {
        public NnEngineNotInitializedEvent()
        {
        }
    }
}
