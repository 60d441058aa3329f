/*
 * Exposes the channel's receipt amount substrings as an editable list view model. Each saved
 * substring is wrapped in its own view model, and the list is labelled with the localized amount
 * keyword and amount captions.
 */
using System.Linq;
using GUISDK.Helpers;
using Localization.Strings.Plugins.Integration.PosTerminal;
using PosTerminalPlugin.Settings;

internal class ReceiptAmountSettingsViewModel : BaseViewModel
{
    #region Поля

    private readonly ReceiptSubstringListViewModel _receiptAmountSubstringsVm;
    #endregion

    #region Конструкторы

    public ReceiptAmountSettingsViewModel(PosTerminalChannelSettings viewModel)
    {
        var substrings = viewModel.ReceiptAmountSubstrings.Select(receiptSubstring => new ReceiptSubstringViewModel(receiptSubstring));
        _receiptAmountSubstringsVm = new ReceiptSubstringListViewModel(substrings, Settings.AmountKeyword, Settings.Amount);
    }
    #endregion

    #region Публичные свойства
    public ReceiptSubstringListViewModel ReceiptAmountSubstringsVm { get { return _receiptAmountSubstringsVm; } }
    #endregion
}
