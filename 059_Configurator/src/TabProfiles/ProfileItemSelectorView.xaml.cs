/*
 * Code-behind for the profile item list that hooks a search box to the view model held in
 * DataContext. The search box's SearchVm is read once in the constructor, and the current
 * ProfileItemSelectorVm is tracked as DataContext changes. Once loaded, delayed text changes
 * filter the items by name into the search result list. Picking a result selects the matching item
 * in the view model. When the view model reports an applied filter, the search box is cleared.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GUISDK;
using GUISDK.Helpers;

namespace Configurator.TabProfiles
{
    /// <summary>
    /// Логика взаимодействия для ProfileItemSelectorView.xaml
    /// </summary>
    internal partial class ProfileItemSelectorView
    {
        private ProfileItemSelectorVm _vm;
        private readonly SearchVm _searchVm;

        public ProfileItemSelectorView()
        {
            InitializeComponent();
            Loaded += OnLoaded;
            DataContextChanged += OnDataContextChanged;
            // Depends on the search box's DataContext already being a SearchVm after
            // InitializeComponent; otherwise the cast throws.
            _searchVm = (SearchVm)ViewsSearchTextBox.DataContext;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            // Detaching from the previous view model first stops a replaced model from still
            // clearing this view's search.
            if (_vm != null)
            {
                _vm.FilterApplied -= OnFilterApplied;
            }
            _vm = args.NewValue as ProfileItemSelectorVm;
            if (_vm != null)
            {
                _vm.FilterApplied += OnFilterApplied;
            }
        }

        private void OnFilterApplied()
        {
            _searchVm.Clear();
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            _searchVm.TextChangedDelayed += SearchViews;
            _searchVm.SearchItemSelected += SearchTextBoxOnSearchItemClicked;
        }

        /// <summary>
        /// Maps a picked search result back to the list item that wraps the same content object and
        /// selects it; results of any other type, or with no match, are ignored.
        /// </summary>
        private void SearchTextBoxOnSearchItemClicked(BaseViewModel obj)
        {
            if (_vm == null)
            {
                return;
            }

            var selectedItem = obj as ViewTreeViewModel;
            if (selectedItem == null)
            {
                return;
            }

            var profileItemVm = _vm.Items.FirstOrDefault(a => a.ItemContentVm == selectedItem.ItemContentVm);
            if (profileItemVm == null)
            {
                return;
            }

            _vm.SelectedItem = profileItemVm;
        }

        private void SearchViews(object sender, EventArgs e)
        {
            if (_vm == null)
            {
                return;
            }

            // Example: typing "Tour" gives "tour", which matches an item named "Grid Tours"
            // because both sides are lowercased.
            var searchPattern = _searchVm.Text.ToLower();

            // Empty or whitespace-only text empties the result list instead of matching every
            // item.
            if (string.IsNullOrEmpty(searchPattern) || string.IsNullOrWhiteSpace(searchPattern))
            {
                _searchVm.SearchListContent.Clear();
                return;
            }

            var searchResult = new System.Collections.Generic.List<ViewTreeViewModel>();

            foreach (var item in _vm.Items)
            {
                if (!item.ItemContentVm.Name.ToLower().Contains(searchPattern.ToLower()))
                {
                    continue;
                }

                // The result keeps the item's ItemContentVm, which
                // SearchTextBoxOnSearchItemClicked uses to find the item again.
                searchResult.Add(new ViewTreeViewModel(item.ItemContentVm, TreeItemType.View) { Name = item.ItemContentVm.Name });
            }

            // The old results are replaced all at once, after the full scan.
            _searchVm.SearchListContent.Clear();
            _searchVm.SearchListContent.AddRange(searchResult);
        }
    }
}
