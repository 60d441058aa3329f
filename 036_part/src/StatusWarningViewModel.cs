using System;
using System.Collections.Generic;
using GUISDK.Helpers;
using InteractiveSearch.Common;
using InteractiveSearch.Common.Events.StatusEvents;
using Localization;

/// <summary>
/// Содержит модель отображения панели предупреждений.
/// </summary>
internal class StatusWarningViewModel : BaseViewModel
{
    /// <summary>
    /// Список типов событий, которые в данный момент есть в буффере.
    /// </summary>
    private readonly HashSet<System.Type> _eventBuffer;

    /// <summary>
    /// Инициализирует новый экземпляр класса <see cref="StatusWarningViewModel"/>.
    /// </summary>
    public StatusWarningViewModel()
    {
        _eventBuffer = new HashSet<System.Type>();
    }

    /// <summary>
    /// Возвращает или задает текст поясняющей надписи.
    /// </summary>
    public string WarningText
    {
        get { return NotifyPropertyGet(() => WarningText); }
        private set { NotifyPropertySet(() => WarningText, value); }
    }

    /// <summary>
    /// Обрабатывает дефолтное событие и заносит его в стэк обработанных событий.
    /// Формирует сообщение об активных в данный момент событиях.
    /// </summary>
    /// <param name="statusEvent">Экземпляр дефолтного события.</param>
    public void HandleStatusEvent(StatusEvent statusEvent)
    {
        // Events are tracked by exact runtime type, so a subclass counts as a separate entry.
        var statusEventType = statusEvent.GetType();

        // Once added, a type is never removed, so a warning stays visible for the life of this
        // view model.
        if (statusEvent is ModuleNotInstalledEvent && !_eventBuffer.Contains(statusEventType))
        {
            _eventBuffer.Add(statusEventType);
        }

        if (statusEvent is NnEngineNotInitializedEvent && !_eventBuffer.Contains(statusEventType))
        {
            _eventBuffer.Add(statusEventType);
        }

        if (statusEvent is GpuNotWorkingEvent && !_eventBuffer.Contains(statusEventType))
        {
            _eventBuffer.Add(statusEventType);
        }

        // The text is rebuilt from the whole buffer on every call, so each warning appears at most
        // once.
        var warningText = string.Empty;

        // Order is fixed: module, engine, then graphics card, whatever the order of arrival.
        if (_eventBuffer.Contains(typeof(ModuleNotInstalledEvent)))
        {
            warningText += Strings.PluginsTables.Main.NeuroLibFull;
        }

        if (_eventBuffer.Contains(typeof(NnEngineNotInitializedEvent)))
        {
            // When the module warning is absent, the text starts with a line break.
            warningText += Environment.NewLine + Strings.Tracker.Visualisator.NNEngineErrorHeader +
                                 Environment.NewLine + Strings.FaceRecognitionPlugin.Visualiser.NNEngineError;
        }

        if (_eventBuffer.Contains(typeof(GpuNotWorkingEvent)))
        {
            warningText += Environment.NewLine + Strings.FaceRecognitionPlugin.Visualiser.GpuErrorHeader;
        }

        // Raises the change notification that updates the bound TextBlock.
        WarningText = warningText;
    }
}
