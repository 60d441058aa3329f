namespace HoneywellProWatchPlugin.ProWatchDataObjects
{
    /// <summary>An event or alarm the Pro-Watch server pushes to its subscribers, as ProWatchEvent reads it.</summary>
    internal class PwEvent
    {
        public string EventDesc { get; set; }

        public string EventTypeDesc { get; set; }

        public int EventCode { get; set; }

        public PwLogicalDevice LogicalDevice { get; set; }

        public PwCategory HardwareType { get; set; }

        public string HardwareID { get; set; }

        public PwBadge Badge { get; set; }

        public PwCard Card { get; set; }

        public string Message { get; set; }

        public bool IsAlarm { get; set; }

        public bool IsReturn { get; set; }
    }
}
