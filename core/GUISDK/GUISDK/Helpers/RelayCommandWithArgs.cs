using System;
using System.Windows.Input;

namespace GUISDK.Helpers
{
    /// <summary>A command whose parameter is of one type; a parameter of any other type runs it with the type's default.</summary>
    public class RelayCommandWithArgs<T> : ICommand
    {
        private readonly Action<T> _execute;

        public RelayCommandWithArgs(Action<T> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute(parameter is T typed ? typed : default(T));
        }
    }
}
