/*
 * Decides at startup how this process coexists with others. A non-negative instance number with
 * multiserver support enabled sets file paths for that instance and keeps the process title
 * renamed. Otherwise the process exits if another copy is running. Dispose stops the title
 * updates.
 */
using System;
using System.Diagnostics;
using Gardalor;

internal class InstanceController : IDisposable
{
    #region Поля и свойства

    private bool _isMultiservered;

    private ProcessTitleSetter _processTitle;

    private bool _isDisposed = false;

    private readonly ProcessFinder _processFinder;
    private readonly int _serverInstanceNumberInSharedConfiguration;
    private readonly IMcLogger _logger;

    /// <summary>Мультисерверный режим активирован.</summary>
    public bool IsMultiservered
    {
        get { return _isMultiservered; }
        private set { _isMultiservered = value; }
    }
    /// <summary>A server instance of a multiserver machine other than the first.</summary>
    public bool IsSecondaryInstance => IsMultiservered && _serverInstanceNumberInSharedConfiguration > 0;
    #endregion

    public InstanceController(ProcessFinder processFinder, int serverInstanceNumber,
        IMcLogger logger)
    {
        _processFinder = processFinder;
        _serverInstanceNumberInSharedConfiguration = serverInstanceNumber;
        _logger = logger;
    }

    public void Dispose()
    {
        if (_isDisposed)
            return;

        _isDisposed = true;
        _processTitle?.Dispose();
    }

    #region Публичные методы

    public void Initialize()
    {
        // A negative number means no shared configuration; 0 is the first instance, which is
        // multiserver but not secondary.
        var isMultiservered = _serverInstanceNumberInSharedConfiguration >= 0;
        IsMultiservered = isMultiservered;
        // A configured instance number with multiserver support disabled falls back to
        // single-instance behaviour, though IsMultiservered stays true.
        if (!isMultiservered ||
            !AppEnvironment.IsMultiserverEnabled())
        {
            CloseIfAlreadyRunning();
            return;
        }

        FilePaths.SetServerInstanceNumber(_serverInstanceNumberInSharedConfiguration);
        _logger.LogDebug(string.Format("Мультисерверный режим активирован! Экземпляр сервера номер {0}. Запускаем процесс переименования заголовка процесса",
            _serverInstanceNumberInSharedConfiguration));
        // For instance 2, the title becomes the application title followed by Instance_2.
        _processTitle = new ProcessTitleSetter(Process.GetCurrentProcess(),
            string.Format("{0}Instance_{1}", AppEnvironment.GetApplicationTitle(), _serverInstanceNumberInSharedConfiguration));
        _processTitle.StartTitleUpdates();
    }

    private void CloseIfAlreadyRunning()
    {
        var processes = _processFinder.FindProcesses(new ProcessNameFilter(AppEnvironment.GetApplicationTitle()));
        // Two or more matching processes are needed to exit, so a single match does not close the
        // app.
        if (processes != null && processes.Length > 1)
        {
            _logger.LogInfo(
               "Закрываем приложение, т.к. обнаружено уже запущенное приложение.");

            AppHost.Exit(0);
        }
    } 
    #endregion
}
