/*
 * Event that ReceiptMonitor raises for each non-empty terminal line as soon as the line arrives,
 * before that line's receipt is complete. It carries only the line's text, not the receipt it
 * belongs to.
 */
using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace PosTerminalPlugin.EventsReceiving.Events
{
    [Serializable]
    [GardalorSerializable]
    [EventLocalizedName("Plugins.Integration.PosTerminal.PosTerminalReceiptRowEventName")]
    [ Guid(Id)]
    class PosTerminalReceiptRowEvent : RawEvent
    {
        public const string Id = "B6668939-1611-48F9-98F1-DC5F51E03E7F";

        [EventFieldLocalizedName("Plugins.Integration.PosTerminal.EventInfo")]
        [EventFieldSaveableOrScenariesUsable(0)]
        public readonly string ReceiptRow;

        public PosTerminalReceiptRowEvent(string receiptRow)
        {
            ReceiptRow = receiptRow;
        }
    }
}
