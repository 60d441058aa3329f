/*
 * Filters a copy of the server items by the search box text and puts the matches into the search
 * view's result list. Selecting a result raises SearchItemSelected and closes the search. Handlers
 * are attached in the constructor; Dispose detaches them, drops its own subscribers and closes the
 * search.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GUISDK;
using GUISDK.Helpers;

namespace Configurator.TabServers.ListServers
{
    internal class ServersSearcher : IDisposable
    {
        private readonly SearchVm _searchVm;
        private readonly ObservableRangeCollection<BaseViewModel> _searchResult;
        private readonly ObservableCollection<ServerItemVm> _items;

        public ServersSearcher(IEnumerable<ServerItemVm> items, SearchVm searchVm)
        {
            // The items are copied here, so servers added to or removed from the source later are
            // not searched.
            _items = new ObservableCollection<ServerItemVm>(items);
            _searchVm = searchVm;
            _searchResult = searchVm.SearchListContent;
            _searchVm.TextChangedDelayed += SearchServers;
            _searchVm.SearchItemSelected += OnSearchItemSelected;
        }

        public event Action<ServerItemVm> SearchItemSelected;

        public void Dispose()
        {
            _searchVm.TextChangedDelayed -= SearchServers;
            _searchVm.SearchItemSelected -= OnSearchItemSelected;
            SearchItemSelected = null;
            _searchVm.CloseSearch();
        }

        private void OnSearchItemSelected(BaseViewModel selectedItem)
        {
            // Selecting an item that is not a server does nothing, and the search stays open.
            var serverItemVm = selectedItem as ServerItemVm;
            if (serverItemVm == null)
            {
                return;
            }

            SearchItemSelected?.Invoke(serverItemVm);
            _searchVm.CloseSearch();
        }

        private void SearchServers(object sender, EventArgs eventArgs)
        {
            if (_items == null)
            {
                return;
            }

            // Matching is a case-insensitive substring test on name or address. For example, "srv"
            // matches a server named "Main-SRV". Empty text clears the results.
            string searchedText = _searchVm.Text.ToLower();

            if (string.IsNullOrEmpty(searchedText))
            {
                _searchResult.Clear();
                return;
            }

            var searchedItems = new List<ServerItemVm>();
            foreach (ServerItemVm item in _items)
            {
                string itemName = item.Name.ToLowerInvariant();
                string itemAddress = item.Address.ToLowerInvariant();
                if (itemName.Contains(searchedText.ToLowerInvariant()) || itemAddress.Contains(searchedText.ToLowerInvariant()))
                {
                    searchedItems.Add(item);
                }
            }

            // The results are cleared and then filled in one AddRange, so each delayed text change
            // fully replaces the previous matches.
            _searchResult.Clear();
            _searchResult.AddRange(searchedItems);
        }
    }
}
