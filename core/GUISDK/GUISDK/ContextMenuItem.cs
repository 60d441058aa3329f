using System;
using System.Windows.Input;
using GUISDK.Helpers;

namespace GUISDK
{
    /// <summary>
    /// One item of a context menu: its text and the action it tells its owner through ActionExecuted.
    /// </summary>
    public class ContextMenuItem : BaseViewModel, ICommand
    {
        public event Action<ContextMenuAction> ActionExecuted;

        public event EventHandler CanExecuteChanged;

        public string Header
        {
            get { return NotifyPropertyGet(() => Header); }
            set { NotifyPropertySet(() => Header, value); }
        }

        public ContextMenuAction Action { get; private set; }

        public bool IsEnabled
        {
            get { return NotifyPropertyGet(() => IsEnabled); }
            set
            {
                NotifyPropertySet(() => IsEnabled, value);
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The command the menu item of the view runs: the item itself.</summary>
        public ICommand Command => this;

        public static ContextMenuItem CreateContextMenuItem(string header, ContextMenuAction action, bool isEnabled = true)
        {
            return new ContextMenuItem { Header = header, Action = action, IsEnabled = isEnabled };
        }

        public bool CanExecute(object parameter)
        {
            return IsEnabled;
        }

        public void Execute(object parameter)
        {
            if (IsEnabled)
            {
                ActionExecuted?.Invoke(Action);
            }
        }
    }
}
