namespace HoneywellProWatchPlugin.ProWatchDataObjects
{
    /// <summary>The badge holder of an event.</summary>
    internal class PwBadge
    {
        public string LastName { get; set; }

        public string FirstName { get; set; }

        public string MiddleName { get; set; }
    }
}
