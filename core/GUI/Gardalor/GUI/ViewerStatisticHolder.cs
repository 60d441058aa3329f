namespace Gardalor.GUI
{
    /// <summary>What a viewer has shown so far.</summary>
    public class ViewerStatisticHolder
    {
        /// <summary>At least one frame was decoded and shown.</summary>
        public bool IsDecodedAnyFrame { get; set; }
    }
}
