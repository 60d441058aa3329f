/*
 * Opens the receipt journal as a separate maximized window owned by the currently active window.
 * It wires the journal view to its view model, the archive reader and a full-screen controller.
 * When the window closes, its content is disposed and focus returns to the owner.
 */
using System;
using System.Windows;
using System.ComponentModel;
using Gardalor;
using Gardalor.GUI;
using GUISDK;
using GUISDK.Controls;
using GUISDK.Helpers;
using GUISDK.Styles;
using Localization.Strings.Plugins.Integration.PosTerminal;
using PosTerminalPlugin.EventsReceiving.Events;

static class ReceiptJournalWindowLauncher
{
    public static void ShowReceiptJournal(IPluginClientToolSet toolSet)
    {
        ReceiptsJournalView journal = new ReceiptsJournalView();

        IFullScreenController fullScreenController = toolSet.InteractionController.CreateFullScreenController(journal.FullScreenControl);

        // The archive viewer gets its reader before the view model is built around it.
        journal.ArchiveViewer.ArchiveReader = toolSet.ArchiveEventsReader;
        ReceiptsJournalViewModel viewModel = new ReceiptsJournalViewModel(toolSet, journal.ReceiptsListView, journal.ArchiveViewer, fullScreenController);
        journal.DataContext = viewModel;

        McStyledWindow window = new McStyledWindow()
                                    {
                                        MinWidth = 960,
                                        MinHeight = 610,
                                        WindowState = WindowState.Maximized,
                                        Content = journal,
                                        Title = ReceiptJournal.Title,
                                        Owner = AncestorHelper.FindActiveWindow(),
                                    };
        window.SetValue(WindowStyleDependencyObject.MinimizeEnabledProperty, false);
        window.Closing += WindowClosing;
        window.Show();

        // Called after Show, so the filter handling starts with the window already open.
        viewModel.HandleFilterApplied();
    }

    private static void WindowClosing(object sender, CancelEventArgs cancelEventArgs)
    {
        Window window = sender as Window;
        if (window == null)
            return;

        // Detaches the handler so it does not run again for this window.
        window.Closing -= WindowClosing;

        //Разрушаем
        (window.Content as IDisposable)?.Dispose();

        //Восстанавливаем активность главной канвы
        window.Owner.Activate();
    }
}
