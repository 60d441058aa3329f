using System.Windows;

/// <summary>A content of the program's main window, joined to and parted from its host window.</summary>
public interface IMainWindowContent
{
    event ClientWindowCloseDelegate ClientWindowClosed;

    void ConnectEventHadlers(Window hostWindow);

    void ReleaseEventHandlers(Window hostWindow);
}
