using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;

namespace GUISDK
{
    /// <summary>
    /// A list of archive items that asks its provider for the next page whenever the user scrolls to its
    /// end, until the archive is exhausted or the list holds the provider's maximum. Items already in
    /// the list are not added again.
    /// </summary>
    public class ScrollableListView : ListView, IDisposable
    {
        private readonly ObservableCollection<IScrollableListViewItem> _items = new ObservableCollection<IScrollableListViewItem>();
        private IScrollableListViewArchiveProvider _provider;
        private bool _isRequesting;
        private bool _hasMoreItems;
        private int _lastSelectedIndex = -1;

        public ScrollableListView()
        {
            ItemsSource = _items;
            base.SelectionChanged += (sender, args) =>
            {
                if (SelectedIndex >= 0)
                {
                    _lastSelectedIndex = SelectedIndex;
                }
                SelectionChanged?.Invoke(SelectedItem as IScrollableListViewItem);
            };
            AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(OnScrollChanged));
        }

        /// <summary>The selected item changed (null: nothing selected).</summary>
        public new event Action<IScrollableListViewItem> SelectionChanged;

        /// <summary>A page request ended.</summary>
        public event Action EndingRequest;

        /// <summary>Newest first (the provider is asked for older items) or oldest first.</summary>
        public bool SortDesc { get; set; }

        public IEnumerable<IScrollableListViewItem> GetItems()
        {
            return _items;
        }

        /// <summary>Empties the list and fills it from the provider, starting with its first page.</summary>
        public void StartSearch(IScrollableListViewArchiveProvider provider)
        {
            StopSearch();
            _items.Clear();
            _provider = provider;
            _provider.NewItemsFromArchive += OnNewItemsFromArchive;
            _provider.EndOfItems += OnEndOfItems;
            _hasMoreItems = true;
            RequestNextPage();
        }

        /// <summary>Stops taking items from the provider; the list keeps what it holds.</summary>
        public void StopSearch()
        {
            if (_provider != null)
            {
                _provider.NewItemsFromArchive -= OnNewItemsFromArchive;
                _provider.EndOfItems -= OnEndOfItems;
            }
            _provider = null;
            _isRequesting = false;
        }

        /// <summary>Selects the item at the last selected position, or the first item.</summary>
        public void SelectFirstItemOrByIndex()
        {
            if (_items.Count == 0 || SelectedIndex >= 0)
            {
                return;
            }
            SelectedIndex = _lastSelectedIndex >= 0 && _lastSelectedIndex < _items.Count ? _lastSelectedIndex : 0;
        }

        public void Dispose()
        {
            StopSearch();
        }

        private void RequestNextPage()
        {
            if (_provider == null || _isRequesting || !_hasMoreItems || _items.Count >= _provider.MaxItemsCountInLogic)
            {
                return;
            }

            _isRequesting = true;
            DateTime? edge = _items.Count == 0 ? (DateTime?)null : _items.Last().DateTime;
            if (SortDesc)
            {
                _provider.GetArchiveItemsSortByDesc(edge, _provider.ArchiveRequestCount);
            }
            else
            {
                _provider.GetArchiveItemsSortByAsc(edge, _provider.ArchiveRequestCount);
            }
        }

        private void OnNewItemsFromArchive(List<IScrollableListViewItem> items)
        {
            Dispatcher.Invoke(() =>
            {
                foreach (IScrollableListViewItem item in items.Where(item => !_items.Any(existing => existing.Equals(item))))
                {
                    _items.Add(item);
                }
            });
        }

        private void OnEndOfItems(StatusOfArchiveRequest status)
        {
            Dispatcher.Invoke(() =>
            {
                _hasMoreItems = status == StatusOfArchiveRequest.MoreItems;
                _isRequesting = false;
                EndingRequest?.Invoke();
            });
        }

        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (e.VerticalOffset + e.ViewportHeight >= e.ExtentHeight)
            {
                RequestNextPage();
            }
        }
    }
}
