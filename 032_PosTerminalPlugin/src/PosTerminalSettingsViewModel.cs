/*
 * Backs the connection settings form of a POS terminal channel: the constructor copies the
 * address, port and code page from the channel settings into bindable properties, and the test
 * command checks the entered address and port. Code page choices come from the encodings the
 * runtime reports, with UTF-8 always first, so there is always a default to select. While a test
 * runs, IsTestingConnection is true and IsConnectionSuccess is null. Afterwards
 * IsConnectionSuccess holds the outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Input;
using Gardalor.GUI;
using GUISDK.Helpers;
using PosTerminalPlugin;
using PosTerminalPlugin.Settings;

class ConnectionSettingsViewModel : BaseViewModel
{
    private readonly List<CodePageVm> _codePages;
    private readonly ICommand _testConnectionCommand;

    public ConnectionSettingsViewModel(PosTerminalChannelSettings channelSettings)
    {
        Address = channelSettings.Address;
        Port = channelSettings.Port;

        _codePages = GetEncodings();
        // A saved code page that is not in the list falls back to the first entry, UTF-8. First
        // cannot throw, because GetEncodings adds UTF-8 before anything that can fail.
        SelectedCodePage = CodePages.FirstOrDefault(c => c.Code == channelSettings.CodePage) ?? CodePages.First();

        _testConnectionCommand = new RelayCommand(OnTestConnection);
        IsTestingConnection = false;
    }

    public string Address { get { return NotifyPropertyGet(() => Address); } set { NotifyPropertySet(() => Address, value); } }
    public int Port { get { return NotifyPropertyGet(() => Port); } set { NotifyPropertySet(() => Port, value); } }

    /// <summary>
    /// Three states: null means untested or in progress, true means the test passed, and false
    /// means it failed or threw.
    /// </summary>
    public bool? IsConnectionSuccess { get { return NotifyPropertyGet(() => IsConnectionSuccess); } private set { NotifyPropertySet(() => IsConnectionSuccess, value); } }
    public bool IsTestingConnection { get { return NotifyPropertyGet(() => IsTestingConnection); } private set { NotifyPropertySet(() => IsTestingConnection, value); } }

    public CodePageVm SelectedCodePage { get { return NotifyPropertyGet(() => SelectedCodePage); } set { NotifyPropertySet(() => SelectedCodePage, value); } }
    public List<CodePageVm> CodePages
    {
        get { return _codePages; }
    }
    //Команды
    public ICommand TestConnectionCommand { get { return _testConnectionCommand; } }

    private async void OnTestConnection(object obj)
    {
        IsTestingConnection = true;
        // Clears the previous outcome so the view shows no stale result while the new test runs.
        IsConnectionSuccess = null;
        try
        {
            IsConnectionSuccess = await PosConnection.TestConnectionAsync(Address, Port);
        }
        catch (Exception exception)
        {
            ErrorLogger.Error(exception, "Error while connection testing");
            IsConnectionSuccess = false;
        }
        IsTestingConnection = false;
    }

    private static List<CodePageVm> GetEncodings()
    {
        List<CodePageVm> result = new List<CodePageVm>();

        CodePageVm defaultUnicodeCodePage = new CodePageVm(Encoding.UTF8.CodePage, Encoding.UTF8.EncodingName);
        result.Add(defaultUnicodeCodePage);

        try
        {
            EncodingInfo[] encodings = Encoding.GetEncodings();
            foreach (EncodingInfo item in encodings)
            {
                Encoding encoding = item.GetEncoding();
                // Skips the UTF-8 entry already added, so it appears only once, at the top.
                if (encoding.CodePage != defaultUnicodeCodePage.Code)
                {
                    CodePageVm codePage = new CodePageVm(encoding.CodePage, encoding.EncodingName);
                    result.Add(codePage);
                }
            }
        }
        catch (Exception exception)
        {
            // On failure the list keeps the entries added so far, which always includes UTF-8.
            ErrorLogger.Error(exception, "Encoding filling error.");
        }

        return result;
    }
}
