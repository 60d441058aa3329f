/*
 * Supplies the settings window and its view models. The window uses a composite view model as its
 * data context, and that view model splits one channel's settings into connection, receipt
 * start/end and receipt amount sections. Each section is built from the same settings object.
 * BuildSettings later gathers the edited values into a new settings object and leaves the one
 * passed in unchanged.
 */
using System.Linq;
using System.Linq.Expressions;
using GUISDK.Helpers;
using PosTerminalPlugin.Settings;

/// <summary>
///     Логика взаимодействия для PosTerminalSettingsWindow.xaml
/// </summary>
partial class PosTerminalSettingsWindow
{
    public PosTerminalSettingsWindow(PosTerminalSettingsViewModel viewModel)
    {
        InitializeComponent();

        // Bindings in the window's markup resolve against this view model and its three section
        // properties.
        DataContext = viewModel;
    }
}

class PosTerminalSettingsViewModel : BaseViewModel
{
    readonly ReceiptSettingsViewModel _receiptSettingsVm;
    readonly ConnectionSettingsViewModel _connectionSettingsVm;
    readonly ReceiptAmountSettingsViewModel _amountSettingsVm;

    /// <summary>
    /// All three sections are built from the same channelSettings instance.
    /// </summary>
    public PosTerminalSettingsViewModel(PosTerminalChannelSettings channelSettings)
    {
        _connectionSettingsVm =new ConnectionSettingsViewModel(channelSettings);
        _receiptSettingsVm =new ReceiptSettingsViewModel(channelSettings);
        _amountSettingsVm =new ReceiptAmountSettingsViewModel(channelSettings);
    }

    public ReceiptSettingsViewModel ReceiptSettingsVm
    {
        get { return _receiptSettingsVm; }
    }

    public ConnectionSettingsViewModel ConnectionSettingsVm
    {
        get { return _connectionSettingsVm; }
    }

    public ReceiptAmountSettingsViewModel AmountSettingsVm
    {
        get { return _amountSettingsVm; }
    }

    /// <summary>
    /// Reads the current edited state. Each substring list becomes a fresh List of its texts in
    /// display order, and the code page comes from the selected entry's Code. Every stored property
    /// is assigned, so none of the constructor defaults survive.
    /// </summary>
    public PosTerminalChannelSettings BuildSettings()
    {
        var receiptStartingSubstrings = ReceiptSettingsVm.StartReceiptSubstringsListVm.GetSubstrings();
        var receiptEndingSubstrings = ReceiptSettingsVm.EndReceiptSubstringsListVm.GetSubstrings();
        var receiptAmountSubstrings = AmountSettingsVm.ReceiptAmountSubstringsVm.GetSubstrings();

        return new PosTerminalChannelSettings
        {
            Address = ConnectionSettingsVm.Address,
            Port = ConnectionSettingsVm.Port,
            CodePage = ConnectionSettingsVm.SelectedCodePage.Code,
            ReceiptStartingSubstrings = receiptStartingSubstrings,
            ReceiptEndingSubstrings = receiptEndingSubstrings,
            ReceiptEndingTimeoutSeconds = ReceiptSettingsVm.ReceiptEndingTimeoutSeconds,
            ReceiptAmountSubstrings = receiptAmountSubstrings
        };
    }
}

class ReceiptSettingsViewModel : BaseViewModel
{
    public ReceiptSettingsViewModel(PosTerminalChannelSettings channelSettings)
    {
        // Wraps each stored string in its own item view model. The Select is lazy and is
        // enumerated once, when the list view model copies it into its ObservableCollection.
        var startReceiptSubstringVm = channelSettings
            .ReceiptStartingSubstrings
            .Select(receiptSubstringVm => new ReceiptSubstringViewModel(receiptSubstringVm));

        // No new-substring text is passed here, so items added to this list start with the
        // localized example text.
        StartReceiptSubstringsListVm = new ReceiptSubstringListViewModel
        (startReceiptSubstringVm, Localization.Strings.Plugins.Integration.PosTerminal.Settings.ReceiptStart);

        var endReceiptSubstringVm = channelSettings
            .ReceiptEndingSubstrings
            .Select(receiptSubstringVm => new ReceiptSubstringViewModel(receiptSubstringVm));

        EndReceiptSubstringsListVm = new ReceiptSubstringListViewModel
        (endReceiptSubstringVm, Localization.Strings.Plugins.Integration.PosTerminal.Settings.ReceiptEnd);

        // The timeout is copied once here and read back later by BuildSettings.
        ReceiptEndingTimeoutSeconds = channelSettings.ReceiptEndingTimeoutSeconds;
    }

    public ReceiptSubstringListViewModel StartReceiptSubstringsListVm
    {
        get { return NotifyPropertyGet(() => StartReceiptSubstringsListVm); }
        private set { NotifyPropertySet(() => StartReceiptSubstringsListVm, value); }
    }

    public ReceiptSubstringListViewModel EndReceiptSubstringsListVm
    {
        get { return NotifyPropertyGet(() => EndReceiptSubstringsListVm); }
        private set { NotifyPropertySet(() => EndReceiptSubstringsListVm, value); }
    }

    public int ReceiptEndingTimeoutSeconds
    {
        get { return NotifyPropertyGet(() => ReceiptEndingTimeoutSeconds); }
        set { NotifyPropertySet(() => ReceiptEndingTimeoutSeconds, value); }
    }
}
