/*
 * Keeps a process's main window title set to a given string by calling SetWindowText from a
 * thread-pool timer callback. StartTitleUpdates arms the timer, and Dispose stops and releases it.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using Gardalor;
using Gardalor.GUI;

/// <summary>Переименует заголовок процесса.</summary>
internal class ProcessTitleSetter : IDisposable
{
    private string _title;
    private const int SecondsToStartAfterTitleChange = 5;
    private bool _isDisposed = false;

    private readonly Process _process;
    private readonly Timer _timer;

    [DllImport("user32.dll", EntryPoint = "SetWindowText")]
    private static extern int SetWindowText(IntPtr hWnd, string text);

    /// <summary>Указанный заголовок.</summary>
    public string Title
    {
        get { return _title; }
        set { _title = value; }
    }

    public ProcessTitleSetter(Process process, string title)
    {
        _process = process;
        Title = title;
        // The timer is created disarmed and fires only after StartTitleUpdates.
        _timer = new Timer(OnTimerTick);
    }

    public void StartTitleUpdates()
    {
        if (_isDisposed)
            throw new ObjectDisposedException("ProcessTitleSetter", "Не удалось запустить процесс переименования заголовка процесса");

        // The first tick comes after 5 seconds and then every 5 seconds, so the title is applied
        // again repeatedly.
        _timer.Change(TimeSpan.FromSeconds(SecondsToStartAfterTitleChange), TimeSpan.FromSeconds(SecondsToStartAfterTitleChange));
    }

    public void Dispose()
    {
        // The flag is set first so that a later StartTitleUpdates throws instead of touching the
        // disposed timer.
        _isDisposed = true;
        StopTimer();
        _timer.Dispose();
    }

    private void StopTimer()
    {
        _timer.Change(Timeout.Infinite, Timeout.Infinite);
    }

    private void OnTimerTick(object state)
    {
        try
        {
            SetWindowText(_process.MainWindowHandle, Title);
        }
        catch (Exception exc)
        {
            ErrorReporter.Report(exc, "Ошибка при изменении заголовка процесса.");
        }
    }
}
