/*
 * A device row's view model: the name and edit-mode flag are stored and read through base-class
 * helpers keyed by a lambda naming each property, and two commands are exposed for binding. Edit
 * only switches the row into edit mode, while delete raises DeleteRequested with the row itself,
 * so the actual removal belongs to whoever subscribed.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows.Input;

using GUISDK.Helpers;
using Gardalor.GUI;

class DeviceItemViewModel : BaseViewModel
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ICommand _deleteCommand;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly ICommand _editCommand;

    /// <summary>
    /// Raised by OnDelete with this row as argument; the row never removes itself, so an owner must
    /// subscribe for delete to have any effect.
    /// </summary>
    public event Action<DeviceItemViewModel>
        DeleteRequested;

    public string DeviceName
    {
        get
        {
            return NotifyPropertyGet<string>(
                (() => DeviceName)
            );
        }

        set
        {
            NotifyPropertySet<string>(
                (() => DeviceName), value
            );
        }
    }

    public bool IsInEditMode
    {
        get
        {
            return NotifyPropertyGet<bool>(
                (() => IsInEditMode)
            );
        }

        set
        {
            NotifyPropertySet<bool>(
                (() => IsInEditMode), value
            );
        }
    }

    public ICommand DeleteDeviceViewModelCommand
    {
        get
        {
            return _deleteCommand;
        }
    }

    public ICommand EditDeviceViewModelCommand
    {
        get
        {
            return _editCommand;
        }
    }

    /// <summary>
    /// Both commands are built once here, so the getters hand out the same instances for the
    /// object's lifetime; each is given only an execute delegate.
    /// </summary>
    public DeviceItemViewModel()
    {
        _deleteCommand = new RelayCommand(
            OnDelete
        );

        _editCommand = new RelayCommand(
            OnEdit
        );
    }

    /// <summary>
    /// The command parameter is ignored, and nothing in this class sets IsInEditMode back to false.
    /// </summary>
    void OnEdit(object e)
    {
        IsInEditMode = true;
    }

    void OnDelete(object e)
    {
        // With no subscriber the delete command silently does nothing.
        if (DeleteRequested != null)
        {
            DeleteRequested(this);
        }
    }
}
