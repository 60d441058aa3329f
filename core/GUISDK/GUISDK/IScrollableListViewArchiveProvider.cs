using System;
using System.Collections.Generic;

namespace GUISDK
{
    /// <summary>
    /// Pages of archive items for a <see cref="ScrollableListView"/>. A request is answered (on any
    /// thread) by NewItemsFromArchive with the page, then EndOfItems with whether more items follow.
    /// </summary>
    public interface IScrollableListViewArchiveProvider
    {
        /// <summary>The most items the list keeps.</summary>
        int MaxItemsCountInLogic { get; }

        /// <summary>The items asked for in one request.</summary>
        int ArchiveRequestCount { get; }

        event Action<List<IScrollableListViewItem>> NewItemsFromArchive;

        event Action<StatusOfArchiveRequest> EndOfItems;

        /// <summary>Items at or before maxTime (null: the newest), newest first.</summary>
        void GetArchiveItemsSortByDesc(DateTime? maxTime, int count);

        /// <summary>Items at or after minTime (null: the oldest), oldest first.</summary>
        void GetArchiveItemsSortByAsc(DateTime? minTime, int count);
    }
}
