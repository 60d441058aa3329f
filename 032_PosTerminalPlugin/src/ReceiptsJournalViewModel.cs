/*
 * Drives the receipts journal: the filter view model's apply request leads to HandleFilterApplied,
 * which stops any running load, wraps the built criteria in a ReceiptArchiveProvider and raises
 * ReceiptsLoadingStarted with it for the list to consume. Selecting a receipt switches the archive
 * viewer to that receipt's id and time. A background lookup then sets IsArchivePreviewAvailable,
 * which gates opening the viewer full screen from the command or from the selected item's Finished
 * event. The archive viewer's context menu gets an export item for the selected receipt.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Input;
using Gardalor;
using Gardalor.GUI;
using GUISDK;
using GUISDK.Helpers;
using Localization.Strings;

internal class ReceiptsJournalViewModel : BaseViewModel, IDisposable
{
    private readonly IPluginClientToolSet _pluginClientToolSet;
    private readonly ScrollableListView _receiptsListView;
    private readonly ArchiveVideoViewer _archiveViewer;
    private readonly IFullScreenController _fullScreenController;
    private readonly ReceiptsFilterViewModel _filterVm;
    private readonly ICommand _openArchiveFullScreenCommand;

    public ReceiptsJournalViewModel(
        IPluginClientToolSet pluginClientToolSet,
        ScrollableListView receiptsListView,
        ArchiveVideoViewer archiveViewer,
        IFullScreenController fullScreenController)
    {
        _archiveViewer = archiveViewer;
        _pluginClientToolSet = pluginClientToolSet;
        _receiptsListView = receiptsListView;
        _receiptsListView.SelectionChanged += HandleReceiptSelectionChanged;

        _fullScreenController = fullScreenController;
        // The export entry is the only item placed in the archive viewer's context menu.
        var exportAviAction = new MenuAction(2, int.MaxValue - 1, null)
        {
            Header = Strings.GUI.ExpertGrid.ExportAviItem
        };
        exportAviAction.Click += (sender, args) => ExportArchiveChunk();
        archiveViewer.ContextMenuActions = new List<MenuAction>
        {
            exportAviAction
        };
        _openArchiveFullScreenCommand = new RelayCommand(obj => OpenArchiveFullScreen());
        _filterVm = new ReceiptsFilterViewModel(pluginClientToolSet.ConfigReader);

        FilterVm.FilterApplyRequested += HandleFilterApplied;
    }

    public event Action<IScrollableListViewArchiveProvider> ReceiptsLoadingStarted;
    public event Action ReceiptsLoadingStopped;

    public ReceiptsFilterViewModel FilterVm => _filterVm;


    public ReceiptListItem SelectedFinishedReceipt
    {
        get { return NotifyPropertyGet(() => SelectedFinishedReceipt); }
        private set { NotifyPropertySet(() => SelectedFinishedReceipt, value); }
    }


    public bool IsNewerEventsOnTop
    {
        get { return NotifyPropertyGet(() => IsNewerEventsOnTop); }
        set { NotifyPropertySet(() => IsNewerEventsOnTop, value); }
    }


    public bool IsArchivePreviewAvailable
    {
        get { return NotifyPropertyGet(() => IsArchivePreviewAvailable); }
        set { NotifyPropertySet(() => IsArchivePreviewAvailable, value); }
    }

    public ICommand OpenArchiveFullScreenCommand => _openArchiveFullScreenCommand;

    /// <summary>
    /// Detaches the list selection handler and hides any full-screen presentation.
    /// </summary>
    public void Dispose()
    {
        _receiptsListView.SelectionChanged -= HandleReceiptSelectionChanged;
        _fullScreenController.Hide();
    }

    public void HandleFilterApplied()
    {
        // The previous load is stopped before the new provider is announced.
        Invoking.InvokeIfRequired(() => ReceiptsLoadingStopped?.Invoke());
        ReceiptsFilterCriteria filter = _filterVm.BuildFilter();
        object sender = new ReceiptArchiveProvider(_pluginClientToolSet, filter);
        // The selection and the preview flag are reset because the new result set replaces the old
        // items.
        IsNewerEventsOnTop = filter.IsEventsOrderDescending;
        SelectedFinishedReceipt = null;
        IsArchivePreviewAvailable = false;
        Invoking.InvokeIfRequired(() => ReceiptsLoadingStarted?.Invoke((IScrollableListViewArchiveProvider) sender));
    }

    private void OpenArchiveFullScreen()
    {
        // Full screen opens only after a frame was found for the selected receipt.
        if (!IsArchivePreviewAvailable)
        {
            return;
        }
        _fullScreenController.Present(_archiveViewer, true, false, true);
    }

    private void HandleReceiptSelectionChanged(IScrollableListViewItem item)
    {
        // Detaching first keeps only the current receipt's Finished event able to open full
        // screen.
        if (SelectedFinishedReceipt != null)
        {
            SelectedFinishedReceipt.Finished -= OpenArchiveFullScreen;
        }

        SelectedFinishedReceipt = item as ReceiptListItem;

        if (SelectedFinishedReceipt == null)
        {
            IsArchivePreviewAvailable = false;
            return;
        }

        SelectedFinishedReceipt.Finished += OpenArchiveFullScreen;
        // The receipt's ReceiptId is the channel the viewer switches to, and its time is passed in
        // UTC.
        var cameraId = SelectedFinishedReceipt.ReceiptId;
        var localTime = SelectedFinishedReceipt.DateTimeLocal.ToUniversalTime();

        _archiveViewer.SwitchToChannel(cameraId, localTime);

        Task.Run(() => UpdateArchivePreview());
    }

    private void UpdateArchivePreview()
    {
        // The selection is captured before the slow frame lookup. If another receipt was chosen
        // meanwhile, say A then B before A's lookup returns, A's result is dropped so it cannot
        // overwrite B's flag.
        ReceiptListItem underlyingItem = SelectedFinishedReceipt;
        ImageData imageData = _archiveViewer.FindCurrentOriginalFrame();
        if (underlyingItem != SelectedFinishedReceipt)
        {
            return;
        }
        IsArchivePreviewAvailable = imageData != null;
    }

    private void ExportArchiveChunk()
    {
        // Uses the current selection, and does nothing while no receipt is selected.
        var selectedReceipt = SelectedFinishedReceipt;
        if (selectedReceipt == null)
        {
            return;
        }
        // Export uses the same id and UTC time as the viewer switch.
        var localDateTime = selectedReceipt.DateTimeLocal.ToUniversalTime();
        var cameraId = selectedReceipt.ReceiptId;

        _pluginClientToolSet.InteractionController.ExportArchive(localDateTime, cameraId);
    }
}
