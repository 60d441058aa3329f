/*
 * Wraps one receipt substring for editing, with bindable text and an edit-mode flag. Its delete
 * command removes nothing itself; it raises DeleteRequested so that the owning list removes the
 * item.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Input;
using Gardalor.GUI;
using GUISDK.Helpers;

class ReceiptSubstringViewModel : BaseViewModel
{
    readonly ICommand _deleteReceiptSubstringCommand;

    public ReceiptSubstringViewModel(string text)
    {
        Text = text;
        _deleteReceiptSubstringCommand = new RelayCommand(RequestDelete);
    }

    public event Action<ReceiptSubstringViewModel> DeleteRequested;

    public string Text
    {
        get { return NotifyPropertyGet(() => Text); }
        set { NotifyPropertySet(() => Text, value); }
    }

    public bool IsInEditMode
    {
        get { return NotifyPropertyGet(() => IsInEditMode); }
        set { NotifyPropertySet(()=> IsInEditMode, value); }
    }

    public ICommand DeleteReceiptSubstringCommand
    {
        get { return _deleteReceiptSubstringCommand; }
    }

    /// <summary>
    /// With no subscriber, the command does nothing.
    /// </summary>
    void RequestDelete(object param)
    {
        if (DeleteRequested != null)
            DeleteRequested(this);
    }
}
