/*
 * Manages one editable list of receipt substrings for binding. Item view models are held in an
 * observable collection, new items are added through a command, and items are removed when they
 * raise DeleteRequested. The list subscribes to each item it holds and unsubscribes when the item
 * is removed or the list is disposed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using Gardalor.GUI;
using GUISDK.Helpers;

class ReceiptSubstringListViewModel : BaseViewModel, IDisposable
{
    readonly ICommand _addReceiptSubstringCommand;
    readonly string _newSubstringText;
    readonly string _listName;

    public ReceiptSubstringListViewModel(IEnumerable<ReceiptSubstringViewModel> startReceiptVms, string listName, string newSubstringText = "")
    {
        // The localized example is the fallback text. A null or empty newSubstringText keeps it,
        // and any other value replaces it below.
        _newSubstringText = Localization.Strings.Plugins.Integration.PosTerminal.Settings.SubstringExample;
        ReceiptSubstrings = new ObservableCollection<ReceiptSubstringViewModel>(startReceiptVms);
        _addReceiptSubstringCommand =new RelayCommand(AddReceiptSubstring);
        _listName = listName;

        if (!string.IsNullOrEmpty(newSubstringText))
        {
            _newSubstringText = newSubstringText;
        }

        // Items supplied at construction are wired here; items added later are wired in
        // AddReceiptSubstring.
        foreach (var vm in ReceiptSubstrings)
        {
            vm.DeleteRequested += OnDeleteRequested;
        }
    }

    /// <summary>
    /// Only items still in the collection are unsubscribed here, because removed items were already
    /// unhooked in OnDeleteRequested.
    /// </summary>
    public void Dispose()
    {
        foreach (var vm in ReceiptSubstrings)
        {
            vm.DeleteRequested -= OnDeleteRequested;
        }
    }

    public string ListName
    {
        get { return _listName; }
    }

    public ObservableCollection<ReceiptSubstringViewModel> ReceiptSubstrings
    {
        get { return NotifyPropertyGet(() => ReceiptSubstrings); }
        private set { NotifyPropertySet(() => ReceiptSubstrings, value); }
    }

    public ReceiptSubstringViewModel SelectedReceiptSubstring
    {
        get { return NotifyPropertyGet(() => SelectedReceiptSubstring); }
        set { NotifyPropertySet(() => SelectedReceiptSubstring, value); }
    }

    public ICommand AddReceiptSubstringCommand
    {
        get { return _addReceiptSubstringCommand; }
    }

    /// <summary>
    /// Builds a new list of the texts in collection order, so later edits to the item view models
    /// do not change the returned list.
    /// </summary>
    public List<string> GetSubstrings()
    {
        return ReceiptSubstrings.Select(receiptSubstringVm => receiptSubstringVm.Text).ToList();
    }

    void AddReceiptSubstring(object param)
    {
        var newSubstringVm = new ReceiptSubstringViewModel(_newSubstringText);
        newSubstringVm.DeleteRequested += OnDeleteRequested;
        ReceiptSubstrings.Add(newSubstringVm);
    }

    /// <summary>
    /// After a removal, the selection moves to the first remaining item, or to null when the list
    /// is empty.
    /// </summary>
    void OnDeleteRequested(ReceiptSubstringViewModel receiptSubstring)
    {
        ReceiptSubstrings.Remove(receiptSubstring);
        receiptSubstring.DeleteRequested -= OnDeleteRequested;
        SelectedReceiptSubstring = ReceiptSubstrings.FirstOrDefault();
    }
}
