using System;
using System.Diagnostics;
using Gardalor;

internal class InstanceController : IDisposable
{
    #region Поля и свойства

    private bool __isMultiservered;

    private ProcessTitleSetter ___processTitle;

    private bool __isDisposed = false;

    private readonly ProcessFinder ___issc;
    private readonly int ___serverInstanceNumberInSharedConfiguration;
    private readonly IMcLogger ___logger;

    /// <summary>Мультисерверный режим активирован.</summary>
    public bool IsMultiservered
    {
        get { return __isMultiservered; }
        private set { __isMultiservered = value; }
    }
    /// <summary>A server instance of a multiserver machine other than the first.</summary>
    public bool IsSecondaryInstance => IsMultiservered && ___serverInstanceNumberInSharedConfiguration > 0;
    #endregion

    public InstanceController(ProcessFinder processFinder, int serverInstanceNumber,
        IMcLogger logger)
    {
        ___issc = processFinder;
        ___serverInstanceNumberInSharedConfiguration = serverInstanceNumber;
        ___logger = logger;
    }

    public void Dispose()
    {
        if (__isDisposed)
            return;

        __isDisposed = true;
        ___processTitle?.Dispose();
    }

    #region Публичные методы

    public void Initialize()
    {
        // A negative instance number means single-server mode.
        var isMultiservered = ___serverInstanceNumberInSharedConfiguration >= 0;
        IsMultiservered = isMultiservered;
        // Without multiserver mode, or when it is disabled, only one copy may run.
        if (!isMultiservered ||
            !AppEnvironment.IsMultiserverEnabled())
        {
            CloseIfAlreadyRunning();
            return;
        }

        FilePaths.SetServerInstanceNumber(___serverInstanceNumberInSharedConfiguration);
        ___logger.LogDebug(string.Format("Мультисерверный режим активирован! Экземпляр сервера номер {0}. Запускаем процесс переименования заголовка процесса",
            ___serverInstanceNumberInSharedConfiguration));
        // Example: instance number 2 gives the title "<application title>Instance_2".
        ___processTitle = new ProcessTitleSetter(Process.GetCurrentProcess(),
            string.Format("{0}Instance_{1}", AppEnvironment.GetApplicationTitle(), ___serverInstanceNumberInSharedConfiguration));
        ___processTitle.StartTitleUpdates();
    }

    private void CloseIfAlreadyRunning()
    {
        // The current process is among the matches, so more than one match means another copy is
        // already running, and this one exits.
        var processes = ___issc.FindProcesses(new ProcessNameFilter(AppEnvironment.GetApplicationTitle()));
        if (processes != null && processes.Length > 1)
        {
            ___logger.LogInfo(
               "Закрываем приложение, т.к. обнаружено уже запущенное приложение.");

            AppHost.Exit(0);
        }
    } 
    #endregion
}
