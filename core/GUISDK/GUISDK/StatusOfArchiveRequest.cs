namespace GUISDK
{
    /// <summary>
    /// How a page request to the archive ended: the archive holds more items or it is exhausted.
    /// </summary>
    public enum StatusOfArchiveRequest
    {
        MoreItems,
        EndItems,
        CanBeCanceled = MoreItems,
        EnoughItemsInRequest = EndItems,
        NoMoreItems = EndItems,
        Updated = MoreItems
    }
}
