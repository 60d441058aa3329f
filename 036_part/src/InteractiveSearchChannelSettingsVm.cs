/*
 * A view model for one channel's interactive search settings window. It copies stored settings, or
 * defaults, into bindable properties: min and max object rectangles, one detection zone, the
 * indexing switch and detection class flags. GetSettings builds a new settings object from the
 * edited values. The rectangles are edited in a separate size editor window opened by
 * SetObjectSizesCommand. The constructor also starts a background server check, which fills
 * ErrorMessage and IsErrorOccured when it finishes.
 */
using Gardalor;
using Gardalor.Analysis.VideoAnalysts;
using Gardalor.GUI;
using GUISDK;
using GUISDK.Controls;
using GUISDK.GuiEngine;
using InteractiveSearch.Common;
using Localization.Strings;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows;

[View(typeof(SettingsWindow))]
class InteractiveSearchChannelSettingsVm : ViewModelWithOkCancelOptions
{
    /// <summary>
    /// Only TryProcessOkAsync and SetObjectSizes read the two injected fields; the constructor
    /// never touches them.
    /// </summary>
    [InjectableField]
    readonly IUserInteractiveService _userInteractiveService;
    [InjectableField]
    readonly IWindowPresenter _windowPresenter;

    readonly Gardalor.Analysis.ISettingsHost _settingsHost;
    readonly WindowPresenterOptions _windowPresenterOptions;

    readonly RelayCommand _setObjectSizesCommand;
    readonly Guid _channelId;

    public InteractiveSearchChannelSettingsVm(Guid channelId, Gardalor.Analysis.ISettingsHost settingsHost, InteractiveSearchChannelSettings settings) : base(Localization.Strings.Configurator.ChannelTab.InteractiveSearch,"")
    {
        _channelId = channelId;
        _settingsHost = settingsHost;
        // These options are reused for every size editor window that SetObjectSizes opens.
        _windowPresenterOptions = new WindowPresenterOptions(false, WindowBottomButtons.OkCancel, WindowPresenterColorScheme.Blue, true);

        // Null settings fall back to the defaults; otherwise a new settings object is built from
        // the given one before its values are read.
        InteractiveSearchChannelSettings channelSettings = settings == null ? InteractiveSearchChannelSettings.GetDefaultSettings() : new InteractiveSearchChannelSettings(settings);

        // These assignments go through the property setters, so the four size values also build
        // their caption texts here.
        MinObjWidth = channelSettings.MinObjWidth;
        MaxObjWidth = channelSettings.MaxObjWidth;
        MinObjHeight = channelSettings.MinObjHeight;
        MaxObjHeight = channelSettings.MaxObjHeight;
        MinObjX = channelSettings.MinObjX;
        MaxObjX = channelSettings.MaxObjX;
        MinObjY = channelSettings.MinObjY;
        MaxObjY = channelSettings.MaxObjY;

        // A missing detection zone is replaced by new ZoneBase(40, 30), and the zone editor
        // receives a one-element collection holding it.
        ZoneBase zone = channelSettings.DetectionZone ?? new ZoneBase(40, 30);
        System.Collections.ObjectModel.Collection<ZoneBase> zones = new System.Collections.ObjectModel.Collection<ZoneBase> { zone };

        ZoneEditorVm = new ZoneEditorVm(channelId, zones, 1);

        IsIndexerEnabled = channelSettings.IsIndexing;
        ObjectClasses = channelSettings.DetectionClasses;
        // This call is not awaited, so the constructor returns before the server answers.
        // CheckModulesStateAsync catches its own exceptions.
        CheckModulesStateAsync();

        _setObjectSizesCommand = new RelayCommand(SetObjectSizes);
    }

    public RelayCommand SetObjectSizesCommand => _setObjectSizesCommand;

    public Guid ChannelId => _channelId;

    public float MaxObjHeight
    {
        get { return NotifyPropertyGet(() => MaxObjHeight); }
        set
        {
            // Changes smaller than 0.01 are dropped, leaving both the caption and the
            // notifications untouched. The caption shows the value as a truncated percentage:
            // 0.256 gives 25.
            if (Math.Abs(MaxObjHeight - value) < 0.01)
                return;

            MaxObjHeightText = string.Format(Localization.Strings.Configurator.ChannelSettingsEditor.MaxHeightFrame, (int)(100 * value));
            NotifyPropertySet(() => MaxObjHeight, value);
        }
    }

    public string MaxObjHeightText
    {
        get { return NotifyPropertyGet(() => MaxObjHeightText); }
        set { NotifyPropertySet(() => MaxObjHeightText, value); }
    }

    public float MaxObjWidth
    {
        get { return NotifyPropertyGet(() => MaxObjWidth); }
        set
        {
            if (Math.Abs(MaxObjWidth - value) < 0.01)
                return;

            MaxObjWidthText = string.Format(Localization.Strings.Configurator.ChannelSettingsEditor.MaxWidthFrame, (int)(100 * value));
            NotifyPropertySet(() => MaxObjWidth, value);
        }
    }

    public string MaxObjWidthText
    {
        get { return NotifyPropertyGet(() => MaxObjWidthText); }
        set { NotifyPropertySet(() => MaxObjWidthText, value); }
    }

    public float MinObjHeight
    {
        get { return NotifyPropertyGet(() => MinObjHeight); }
        set
        {
            if (Math.Abs(MinObjHeight - value) < 0.01)
                return;

            MinObjHeightText = string.Format(Localization.Strings.Configurator.ChannelSettingsEditor.MinHeightFrame, (int)(100 * value));
            NotifyPropertySet(() => MinObjHeight, value);
        }
    }

    public string MinObjHeightText
    {
        get { return NotifyPropertyGet(() => MinObjHeightText); }
        set { NotifyPropertySet(() => MinObjHeightText, value); }
    }

    public float MinObjWidth
    {
        get { return NotifyPropertyGet(() => MinObjWidth); }
        set
        {
            if (Math.Abs(MinObjWidth - value) < 0.01)
                return;

            MinObjWidthText = string.Format(Localization.Strings.Configurator.ChannelSettingsEditor.MinWidthFrame, (int)(100 * value));
            NotifyPropertySet(() => MinObjWidth, value);
        }
    }

    public string MinObjWidthText
    {
        get { return NotifyPropertyGet(() => MinObjWidthText); }
        set { NotifyPropertySet(() => MinObjWidthText, value); }
    }

    public float MaxObjX
    {
        get { return NotifyPropertyGet(() => MaxObjX); }
        set { NotifyPropertySet(() => MaxObjX, value); }
    }

    public float MaxObjY
    {
        get { return NotifyPropertyGet(() => MaxObjY); }
        set { NotifyPropertySet(() => MaxObjY, value); }
    }

    public float MinObjX
    {
        get { return NotifyPropertyGet(() => MinObjX); }
        set { NotifyPropertySet(() => MinObjX, value); }
    }

    public float MinObjY
    {
        get { return NotifyPropertyGet(() => MinObjY); }
        set { NotifyPropertySet(() => MinObjY, value); }
    }

    /// <summary>
    /// Switching indexing from off to on also forces people detection on. Switching it off leaves
    /// the detection classes as they are.
    /// </summary>
    public bool IsIndexerEnabled
    {
        get { return NotifyPropertyGet(() => IsIndexerEnabled); }
        set
        {
            if (!IsIndexerEnabled && value)
                UsePeopleDetection = true;
            NotifyPropertySet(() => IsIndexerEnabled, value);
        }
    }

    public ZoneEditorVm ZoneEditorVm { get; }

    public DetectionClasses ObjectClasses
    {
        get { return NotifyPropertyGet(() => ObjectClasses); }
        set { NotifyPropertySet(() => ObjectClasses, value); }
    }

    public bool UseVehicleDetection
    {
        get { return ObjectClasses.HasFlag(DetectionClasses.Vehicle); }
        set
        {
            // The previous flags are kept so that clearing the last remaining class can be undone.
            // For example, with only Vehicle set, setting false yields None, Vehicle is restored,
            // and the notification reports true.
            var previous = ObjectClasses;
            if (value)
                ObjectClasses |= DetectionClasses.Vehicle;
            else
                ObjectClasses &= ~DetectionClasses.Vehicle;

            if (ObjectClasses == DetectionClasses.None)
                ObjectClasses = previous;

            NotifyPropertySet(() => UseVehicleDetection, ObjectClasses.HasFlag(DetectionClasses.Vehicle));
        }
    }

    public bool UsePeopleDetection
    {
        get { return ObjectClasses.HasFlag(DetectionClasses.People); }
        set
        {
            // Same rule as vehicle detection: at least one detection class always stays selected.
            var previous = ObjectClasses;
            if (value)
                ObjectClasses |= DetectionClasses.People;
            else
                ObjectClasses &= ~DetectionClasses.People;

            if (ObjectClasses == DetectionClasses.None)
                ObjectClasses = previous;

            NotifyPropertySet(() => UsePeopleDetection, ObjectClasses.HasFlag(DetectionClasses.People));
        }
    }

    public bool UseOtherCategoriesDetection
    {
        get { return ObjectClasses.HasFlag(DetectionClasses.Others); }
        set
        {
            // Same rule again: clearing Others is undone if it was the only class left.
            var previous = ObjectClasses;
            if (value)
                ObjectClasses |= DetectionClasses.Others;
            else
                ObjectClasses &= ~DetectionClasses.Others;

            if (ObjectClasses == DetectionClasses.None)
                ObjectClasses = previous;

            NotifyPropertySet(() => UseOtherCategoriesDetection, ObjectClasses.HasFlag(DetectionClasses.Others));
        }
    }

    public string ErrorMessage
    {
        get { return NotifyPropertyGet(() => ErrorMessage); }
        set { NotifyPropertySet(() => ErrorMessage, value); }
    }

    public bool IsErrorOccured
    {
        get { return NotifyPropertyGet(() => IsErrorOccured); }
        set { NotifyPropertySet(() => IsErrorOccured, value); }
    }

    public InteractiveSearchChannelSettings GetSettings()
    {
        // Each rectangle is built in X, Y, width, height order from the matching four floats. The
        // zone comes from the zone editor's current selection, not from the zone passed in at
        // construction.
        return new InteractiveSearchChannelSettings(new Rect(MinObjX, MinObjY, MinObjWidth, MinObjHeight),
            new Rect(MaxObjX, MaxObjY, MaxObjWidth, MaxObjHeight),
            ZoneEditorVm.SelectedZone,
            IsIndexerEnabled,
            ObjectClasses);
    }

    protected override async
    Task<bool> TryProcessOkAsync()
    {
        // Ok is refused with an info message while the selected zone has an empty map; in every
        // other case it is accepted.
        if (ZoneEditorVm.SelectedZone.IsMapEmpty())
        {
            _userInteractiveService.ShowInfo(Strings.Plugins.ShelfFullness.SettingsNotSetError);
            return false;
        }

        return true;
    }

    void SetObjectSizes(object parameter)
    {
        // Before the editor opens, each rectangle is pulled inside the 0..1 range. For example,
        // MaxObjX 0.8 with MaxObjWidth 0.3 becomes X 0.7. Only the position moves; widths and
        // heights are kept.
        if (MaxObjX + MaxObjWidth > 1)
            MaxObjX = 1 - MaxObjWidth;
        if (MaxObjY + MaxObjHeight > 1)
            MaxObjY = 1 - MaxObjHeight;
        if (MinObjX + MinObjWidth > 1)
            MinObjX = 1 - MinObjWidth;
        if (MinObjY + MinObjHeight > 1)
            MinObjY = 1 - MinObjHeight;
        Rect minRect = new Rect(MinObjX, MinObjY, MinObjWidth, MinObjHeight);
        Rect maxRect = new Rect(MaxObjX, MaxObjY, MaxObjWidth, MaxObjHeight);
        MinMaxSizeEditorVm editor = new MinMaxSizeEditorVm(ChannelId, minRect, maxRect, true, 480, 640, false);
        // ShowOkCancel is called before IsOkPressed is read, so the code after it uses the
        // editor's final state.
        _windowPresenter.ShowOkCancel(editor, _windowPresenterOptions);
        // On cancel, all eight properties keep the values they had after the clamping above.
        if (!editor.IsOkPressed)
            return;

        // The editor's relative rectangles are copied into new Rect values and then narrowed to
        // float. The size setters refresh their caption texts when the new value differs by at
        // least 0.01.
        Rect newMin = new Rect(editor.RelativeRectMin.X, editor.RelativeRectMin.Y, editor.RelativeRectMin.Width, editor.RelativeRectMin.Height);
        Rect newMax = new Rect(editor.RelativeRectMax.X, editor.RelativeRectMax.Y, editor.RelativeRectMax.Width, editor.RelativeRectMax.Height);
        MinObjX = (float)newMin.X;
        MinObjY = (float)newMin.Y;
        MaxObjX = (float)newMax.X;
        MaxObjY = (float)newMax.Y;
        MinObjWidth = (float)newMin.Width;
        MinObjHeight = (float)newMin.Height;
        MaxObjWidth = (float)newMax.Width;
        MaxObjHeight = (float)newMax.Height;
    }

    async
    Task<bool?> ReceiveModulesStateAsync()
    {
        try
        {
            // The server query runs on a long-running task instead of the calling thread. Any
            // exception it throws comes out at the await below.
            var task = new Task<bool?>(GetModulesStateFromServer, TaskCreationOptions.LongRunning);
            task.Start();
            return await task;
        }
        catch (Exception exception)
        {
            // Failures are logged and turned into null, and the caller reports null as a
            // connection error.
            InteractiveSearchLog.GetLogger()?.LogException(exception, "InteractiveSearch. Failed to receive data from server.");

            return null;
        }
    }

    bool? GetModulesStateFromServer()
    {
        // The result is true or false only when the server returns a boolean. A null result or any
        // other type gives null.
        return _settingsHost.GetAdditionalInfoFromServer(null) as bool?;
    }

    async
    Task CheckModulesStateAsync()
    {
        try
        {
            var isModulesAdded = await ReceiveModulesStateAsync();

            // Null covers both a failed request and a non-boolean reply. Either way, the server
            // URL is appended to the connection error text.
            if (isModulesAdded == null)
            {
                IsErrorOccured = true;
                ErrorMessage = Strings.PluginsTables.Main.ServerConnectionError + " " + _settingsHost.ServerUrl;
            }
            else
            {
                // True clears the error and the message. False sets the error and uses the
                // NeuroLibFull text, or an empty string if that text is null.
                IsErrorOccured = !isModulesAdded.Value;
                ErrorMessage = !isModulesAdded.Value ? Strings.PluginsTables.Main.NeuroLibFull ?? "" : string.Empty;
            }
        }
        catch (Exception exception)
        {
            // Exceptions are logged rather than rethrown, because the constructor never awaits
            // this task.
            InteractiveSearchLog.GetLogger()?.LogException(exception, "InteractiveSearch. Failed to check module state.");
        }
    }
}
