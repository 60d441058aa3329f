/*
 * Connects the view model's loading events to the scrollable list's StartSearch and StopSearch,
 * and tells the user when the list ends with no results. On Dispose it releases the popup panel,
 * the list and the view model after detaching those handlers.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GUISDK;
using GUISDK.Controls;
using GUISDK.Helpers;
using Localization.Strings;

internal partial class ReceiptsJournalView : IDisposable
{
    public ReceiptsJournalView()
    {
        InitializeComponent();
        ReceiptsListView.EndingRequest += HandleEndingRequest;
    }

    public ScrollableListView ReceiptsListView => ScrollableListView;

    public ArchiveVideoViewer ArchiveViewer => ArchiveVideoViewer;

    public ContentControl ImagePreviewContainer => ImagePreview;

    public void Dispose()
    {
        PopupPanel.Dispose();
        ScrollableListView.Dispose();

        if (!(DataContext is ReceiptsJournalViewModel viewModel))
        {
            return;
        }

        viewModel.ReceiptsLoadingStopped -= ReceiptsListView.StopSearch;
        viewModel.ReceiptsLoadingStarted -= ReceiptsListView.StartSearch;
        viewModel.Dispose();
    }

    /// <summary>
    /// Hooks the loading events whenever a ReceiptsJournalViewModel becomes the DataContext; other
    /// contexts are ignored.
    /// </summary>
    private void OnOwnerVmChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if (!(DataContext is ReceiptsJournalViewModel viewModel))
        {
            return;
        }

        viewModel.ReceiptsLoadingStopped += ReceiptsListView.StopSearch;
        viewModel.ReceiptsLoadingStarted += ReceiptsListView.StartSearch;
    }

    private void HandleEndingRequest()
    {
        // The message appears only when the list reached its end holding no items.
        if (ScrollableListView.GetItems().Any())
        {
            return;
        }

        McMessageBox.ShowInfo(AncestorHelper.FindActiveWindow(), Strings.GUI.ExpertGrid.SearchResultIsEmpty);
    }
}
