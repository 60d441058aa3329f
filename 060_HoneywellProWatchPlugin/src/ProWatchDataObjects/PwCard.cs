namespace HoneywellProWatchPlugin.ProWatchDataObjects
{
    /// <summary>The card shown at an event.</summary>
    internal class PwCard
    {
        public string CardNumber { get; set; }

        public PwCardStatus CardStatus { get; set; }
    }
}
