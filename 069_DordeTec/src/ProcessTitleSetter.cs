using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using Gardalor;
using Gardalor.GUI;

/// <summary>Переименует заголовок процесса.</summary>
internal class ProcessTitleSetter : IDisposable
{
    private string ___title;
    private const int ___secondsToStartAfterTitleChange = 5;
    private bool ___isDisposed = false;

    private readonly Process ___process;
    private readonly Timer ___timer;

    [DllImport("user32.dll", EntryPoint = "SetWindowText")]
    private static extern int SetWindowText(IntPtr hWnd, string text);

    /// <summary>Указанный заголовок.</summary>
    public string Title
    {
        get { return ___title; }
        set { ___title = value; }
    }

    public ProcessTitleSetter(Process process, string title)
    {
        ___process = process;
        Title = title;
        // The timer is created stopped and only starts ticking in StartTitleUpdates.
        ___timer = new Timer(OnTimerTick);
    }

    public void StartTitleUpdates()
    {
        if (___isDisposed)
            throw new ObjectDisposedException("ProcessTitleSetter", "Не удалось запустить процесс переименования заголовка процесса");

        // The title is reapplied every 5 seconds, starting 5 seconds after the start, so it
        // overrides any later title changes.
        ___timer.Change(TimeSpan.FromSeconds(___secondsToStartAfterTitleChange), TimeSpan.FromSeconds(___secondsToStartAfterTitleChange));
    }

    /// <summary>
    /// The flag is set first so StartTitleUpdates refuses to restart a disposed timer.
    /// </summary>
    public void Dispose()
    {
        ___isDisposed = true;
        StopTimer();
        ___timer.Dispose();
    }

    private void StopTimer()
    {
        ___timer.Change(-1, -1);
    }

    /// <summary>
    /// Runs on a thread-pool thread. Errors are reported so a failed tick does not end the process.
    /// </summary>
    private void OnTimerTick(object state)
    {
        try
        {
            SetWindowText(___process.MainWindowHandle, Title);
        }
        catch (Exception exc)
        {
            ErrorReporter.Report(exc, "Ошибка при изменении заголовка процесса.");
        }
    }
}
