/*
 * Event carrying one completed receipt: when its first line arrived, its whole text and the amount
 * parsed from it. ReceiptMonitor builds it when it closes a receipt and raises it through
 * ReceiptEventReceived.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Gardalor.RealTimeFrameProviding;

namespace PosTerminalPlugin.EventsReceiving.Events
{
    [Serializable]
    [EventLocalizedName("Plugins.Integration.PosTerminal.PosTerminalFinishedReceiptEventName")]
    [GardalorSerializable]
    [EventSaveable(EventSaveMode.Saveable, "posterminalfinishedevents", EventGenerationFrequency.Usual)]
    [Guid(Id)]
    class PosTerminalFinishedReceiptEvent : RawEvent
    {
        public const string Id = "0A91386D-FB63-4574-BDE5-4F5030F63A8C";

        [EventFieldSaveableOrScenariesUsable(0)]
        public readonly DateTime ReceiptStartTime;

        [EventFieldSaveableOrScenariesUsable(1)]
        public readonly string ReceiptText;

        [EventFieldLocalizedName("Plugins.Integration.PosTerminal.ReceiptAmount")]
        [EventFieldSaveableOrScenariesUsable(2)]
        [OptionalField]
        public readonly double ReceiptAmount;

        public PosTerminalFinishedReceiptEvent(DateTime startTime, string receiptText, double receiptAmount)
        {
            ReceiptStartTime = startTime;
            ReceiptText = receiptText;
            ReceiptAmount = receiptAmount;
        }
    }
}
