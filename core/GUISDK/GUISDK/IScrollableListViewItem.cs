using System;

namespace GUISDK
{
    /// <summary>
    /// An item of a <see cref="ScrollableListView"/>: an archive record at a moment. Items are ordered by
    /// IComparable, and an item already in the list is recognized by Equals.
    /// </summary>
    public interface IScrollableListViewItem
    {
        DateTime DateTime { get; }

        bool Equals(IScrollableListViewItem newScrollableListViewItem);
    }
}
