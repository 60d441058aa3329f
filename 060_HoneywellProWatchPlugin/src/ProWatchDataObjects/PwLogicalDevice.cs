namespace HoneywellProWatchPlugin.ProWatchDataObjects
{
    /// <summary>The logical device (door, reader, input) an event happened at.</summary>
    internal class PwLogicalDevice
    {
        public string Description { get; set; }

        public string Location { get; set; }
    }
}
