/*
 * Builds the warning text shown for smoke and fire detection status events. DisplayMessage records
 * which of three status event types it has seen, in a set kept for the object's lifetime, then
 * rebuilds the text from every type recorded so far, so earlier warnings keep showing.
 * DisplayDebugMessage instead replaces the text with a timestamped debug line, and ClearWarning
 * empties the text without forgetting the recorded types.
 */
using System;
using System.Collections.Generic;
using GUISDK.Helpers;
using Localization;
using SmokeFireDetectorLogic;

internal class SmokeFireWarningViewModel : BaseViewModel
{
    #region Constructors

    public SmokeFireWarningViewModel()
    {
        _processedExceptions = new HashSet<Type>();
    }

    #endregion

    #region Public properties

    public string WarningText
    {
        get => NotifyPropertyGet(() => WarningText);

        private set => NotifyPropertySet(() => WarningText, value);
    }

    #endregion

    #region Public methods

    public void ClearWarning()
    {
        WarningText = string.Empty;
    }

    public void DisplayMessage(StatusEvent e)
    {
        var type = e.GetType();

        // The exact runtime type is stored, so a subclass of one of these events is recorded under
        // its own type and won't match the typeof checks below.
        if (e is ModuleNotInstalledEvent && !_processedExceptions.Contains(type))
            _processedExceptions.Add(type);

        if (e is NnEngineNotInitializedEvent && !_processedExceptions.Contains(type))
            _processedExceptions.Add(type);

        if (e is GpuNotWorkingEvent && !_processedExceptions.Contains(type))
            _processedExceptions.Add(type);

        string warning = string.Empty;

        if (_processedExceptions.Contains(typeof(ModuleNotInstalledEvent)))
            warning = warning + Strings.PluginsTables.Main.NeuroLibFull + Environment.NewLine;

        if (_processedExceptions.Contains(typeof(NnEngineNotInitializedEvent)))
            warning = warning + Strings.Plugins.SmokeFireDetector.PluginName + Environment.NewLine + Strings.PluginsTables.Main.NeuroLibShort + Environment.NewLine;

        if (_processedExceptions.Contains(typeof(GpuNotWorkingEvent)))
            warning = warning + Strings.FaceRecognitionPlugin.Visualiser.GpuErrorHeader + Environment.NewLine;

        WarningText = warning;
    }

    public void DisplayDebugMessage(FireDebugEvent e)
    {
        // A null event or an empty debug string leaves the current text unchanged.
        if (!string.IsNullOrEmpty(e?.DebugString))
        {
            WarningText = $"{e.EventTime.ToLocalTime():T}{Environment.NewLine}{e.DebugString}";
        }
    }

    #endregion

    #region Private fields

    private readonly HashSet<Type> _processedExceptions;

    #endregion
}
